// When the player collides, this button lets he or she get up.
// Here the player has a nice chance to watch a video to get up, recover health.
// The first game over can show a video. Further games over will simply end the game.
using UnityEngine;
using Prime31;
using UnityEngine.UI;

public class GetUpButton : MonoBehaviour {

	public Text countdown;
	public Image getUpImage;
	public Sprite[] buttonSprite = new Sprite[2];
	float time = 5;
	bool canCount = true;
	int getUpCount = 0;

	/// <summary>
	/// Runs each time the button is shown. It resets the countdown and chooses the sprite, or ends
	/// the game at once.
	/// </summary>
	void OnEnable() {
		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;
		EtceteraAndroidManager.alertCancelledEvent += alertCancelledEvent;

		time = 5;
		canCount = true;

		int sprite = 0;
		//if the player has energy, sprite is neutral
		if (Life.balance > 0) {
			sprite = 0;

			//if life is zero, the video has to be available in order for the player to get up. Only once.
		} else if (AdHandler.isVideoAvailable() && getUpCount == 0) {
			sprite = 1;

			//else, game over
		} else {
			gameObject.SetActive(false);
			Game.manager.GameOver();
		}

		//change button appearance
		getUpImage.sprite = buttonSprite[sprite];
	}

	void OnDisable() {
		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
		EtceteraAndroidManager.alertCancelledEvent -= alertCancelledEvent;
	}

	void Update() {

		//while this menu is being displayed, count down
		if (canCount)
			time -= Time.deltaTime;

		//show the time on a label
		countdown.text = time.ToString("F1");

		//if zero, give up and end the game
		if (time < 0) {
			// Time is reset before disabling, so a later enable also starts from 5 even if
			// OnEnable changes.
			time = 5;
			Game.manager.GameOver();
			gameObject.SetActive(false);
		}
	}

	public void GetUp() {
		//if has lives, simply get the player up
		if (Life.balance > 0) {
			Player.controller.GetUp();
			gameObject.SetActive(false);

		//if has no lives, show video confirmation
		} else if (AdHandler.isVideoAvailable()) {
			// The countdown pauses while the video alert is open, so the game doesn't end behind
			// it.
			canCount = false;
			EtceteraAndroid.showAlert(LanguageDictionary.stringList["You have no extra lives"], LanguageDictionary.stringList["Do you want to watch a video to get up?"], LanguageDictionary.stringList["YES"], LanguageDictionary.stringList["GIVE UP"]);

		//if not, end the game
		} else {
			Skip();
		}


		// This counts every press, even with lives, so any earlier press rules out the video offer
		// later on.
		getUpCount++;

	}

	public void Skip() {
		Game.manager.GameOver();
		gameObject.SetActive(false);
	}

	void alertButtonClickedEvent( string buttonText ) {
		// The answer is compared with the translated label, so both must come from the same
		// dictionary entry.
		if (buttonText == LanguageDictionary.stringList["YES"]) {
			//show a video to get up
			AdHandler.ShowVideo("get_up", "getup");
			gameObject.SetActive(false);
		} else {
			Skip();
		}
	}

	void alertCancelledEvent() {
		Skip();
	}
}
