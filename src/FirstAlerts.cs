// When the player boots the game for the second time, ask the player to accept
// the rate.
// Show a message the first time the player races in landscape, telling the
// player to turn the game on this mode.
using UnityEngine;

/// <summary>
/// Shows the rate panel and a one-time landscape hint, both decided once in Start from saved prefs.
/// </summary>
public class FirstAlerts : MonoBehaviour
{
	public GameObject panelRate;

	//first races
	string orientationTitle = "Play on landscape mode!";
	string orientationText = "Rotate your device to play on Landscape mode";
	string[] button = new string[]{"Ok!"};

	void Start() {
		// From the second boot on, the rate panel keeps showing until "rate" is saved as 1.
		if (PlayerPrefs.GetInt("bootCount") > 1 && PlayerPrefs.GetInt("rate") != 1) {
			panelRate.SetActive(true);
		}

		//first races
		if (PlayerPrefs.GetInt("races") > 0 && PlayerPrefs.GetInt("orientationAlert") == 0) {
			Prime31.EtceteraAndroid.showAlert(LanguageDictionary.stringList[orientationTitle], LanguageDictionary.stringList[orientationText], button[0]);
			// The flag makes the hint appear only once, after the first finished race.
			PlayerPrefs.SetInt("orientationAlert", 1);
		}

	}
}
