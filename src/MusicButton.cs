/*
 * Toggles the theme music and stores the choice in the "music" pref as 0 for on and 1 for off; the
 * button shows sprite 0 for on and sprite 1 for off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicButton : MonoBehaviour
{
	public Sprite[] musicButtonSprite = new Sprite[2];

	void Start ()
	{
		// Start mirrors Audio.manager's current state and saves the pref again.
		if(Audio.manager.canPlayTheme == true)
		{
			TurnOn();
		}
		
		else
		{
			TurnOff();
		}
	}
	
	public void ChangeMusic()
	{
		if(Audio.manager.canPlayTheme == true)
		{
			TurnOff();
		}
		
		else
		{
			TurnOn();
		}
	}

	void TurnOn()
	{
		PlayerPrefs.SetInt("music", 0);
		Audio.manager.canPlayTheme = true;
		GetComponent<Image>().sprite = musicButtonSprite[0];
	}
	
	void TurnOff()
	{
		PlayerPrefs.SetInt("music", 1);
		Audio.manager.canPlayTheme = false;
		GetComponent<Image>().sprite = musicButtonSprite[1];
	}
}
