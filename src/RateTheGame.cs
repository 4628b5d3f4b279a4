/*
 * Shows the platform review prompt with localized text and pays a rating bonus: 300 coins into the
 * live bank if the player is dead, plus 50 added straight to the saved "bank" value. It then marks
 * "rate" as done.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class RateTheGame : MonoBehaviour {

	public static RateTheGame manager;
	string title = "Do you like this game?";
	string text = "Review it in the app store!";
	string appleAppId = "YOUR_APPLE_APP_ID";
	string url;
	bool isAmazon;
	public Sprite[] starStatus = new Sprite[2];
	public Image[] starImage = new Image[5];

	void Awake(){
		manager = GetComponent<RateTheGame>();
	}

	public void Rate(){
		title = LanguageDictionary.stringList["Do you like this game?"];
		text = LanguageDictionary.stringList["Review it in the app store!"];
		EtceteraAndroid.askForReviewNow(title, text, isAmazon);
		RateCoins();
	}

	void RateCoins(){
		if(Player.controller.isDead){
			Bank.manager.ChangeBalance(300);
		}
		PlayerPrefs.SetInt("bank", PlayerPrefs.GetInt("bank") + 50);
		PlayerPrefs.SetInt("rate", 1);
	}
}
