using UnityEngine;

public class GameOver : MonoBehaviour
{
	public GameObject options;

	/// <summary>
	/// Escape reloads the gameplay scene only while the options object is inactive.
	/// </summary>
	private void Update()
	{
		//Detecta a tecla Escape
		if(Input.GetKeyUp(KeyCode.Escape) &&
			!options.activeSelf
			)
		{
            //Reinicia o jogo
			Application.LoadLevel("gameplay");
		}
	}
}
