/*
 * Adds one to the stored boot count, initializes ads, then loads the gameplay scene after two
 * seconds; Escape quits the application.
 */
using UnityEngine;

public class Intro : MonoBehaviour
{
	private void Start()
	{
		PlayerPrefs.SetInt("bootCount", PlayerPrefs.GetInt("bootCount") + 1);
		AdHandler.Initialize();
		Invoke("LoadGameplay", 2f);
	}

	private void LoadGameplay()
	{
		Application.LoadLevel("gameplay");
	}

	private void Update()
	{
		//Detecta a tecla Escape
		if(Input.GetKeyUp(KeyCode.Escape))
		{
            //Fecha o aplicativo
			Application.Quit();
			print("Quit");
		}
	}
}
