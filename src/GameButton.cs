// Shows the achievements and leaderboards
// People gonna see it and bitch about not being signed in, so i put this in the translation dictionary.
using UnityEngine;
using Prime31;

public class GameButton : MonoBehaviourGUI {

	string title = "SIGN IN FIRST!";
	string text = "Go to the options menu and press the Sign In button";
	string[] buttons = new string[]{"Ok"};

	/// <summary>
	/// The English field values double as dictionary keys; they are replaced by the translations
	/// here.
	/// </summary>
	void Start() {
		title = LanguageDictionary.stringList["SIGN IN FIRST!"];
		text = LanguageDictionary.stringList["Go to the options menu and press the Sign In button"];
	}

	public void ShowLeaderboards() {
		if (PlayGameServices.isSignedIn()) {
			PlayGameServices.showLeaderboards();
		} else {
			// Both buttons fall back to the same sign-in alert while not signed in.
			EtceteraAndroid.showAlert(title, text, buttons[0]);
		}
	}

	public void ShowAchievements() {
		if (PlayGameServices.isSignedIn()) {
			PlayGameServices.showAchievements();
		} else {
			EtceteraAndroid.showAlert(title, text, buttons[0]);
		}
	}
}
