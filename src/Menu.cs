/*
 * Escape quits the application, but only before the game has started and while the everyplay
 * object is inactive.
 */
using UnityEngine;

public class Menu : MonoBehaviour 
{
    public GameObject everyplay;

	private void Update()
	{
        if (Input.GetKeyUp(KeyCode.Escape) &&
            !Game.manager.started &&
            !everyplay.activeSelf
            )
        {
            //Fecha o aplicativo
            Application.Quit();
            print("Quit");
        }
    }
}
