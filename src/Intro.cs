using UnityEngine;

public class Intro : MonoBehaviour
{
	private void Update()
	{
		//Detecta a tecla Escape
		if(Input.GetKeyUp(KeyCode.Escape))
		{
            //Fecha o aplicativo
			Application.Quit();
			// Application.Quit does nothing in the editor, so this print shows the key was caught
			// there.
			print("Quit");
		}
	}
}
