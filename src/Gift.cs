// This is the main class for the time rewards. A notification is scheduled, and its interval grows each time a gift is collected.
// The notifications need some care, because only the last one counts. So, the valid one has to be stored in a playerpref.
// The gift is given to the player by showing the gift button. The player presses it and the coins come. After that, a roulette button appears for the free spin
using UnityEngine;
using System.Collections;
using Prime31;

/// <summary>
/// Only one instance is expected; Awake stores it in manager for other scripts.
/// </summary>
public class Gift : MonoBehaviour {

	public static Gift manager = null;

	public GameObject giftButton;
	public GameObject freeCoinsButton;
	public GameObject rouletteButton;

	string extraData;
	int gift = 50;
	int notificationInterval = 120;
	int notificationId = 0;
	public static float lastNotification;
	public static float nextNotification;

	//language variables
	string notificationTitle = "Retro Runners";
	string notificationText = "Here's your gift!";
	string tickerText = "Free gift for you!";

	void Awake() {
		manager = GetComponent<Gift>();
	}

	void OnEnable() {
		EtceteraAndroidManager.notificationReceivedEvent += notificationReceivedEvent;
	}

	void OnDisable() {
		EtceteraAndroidManager.notificationReceivedEvent -= notificationReceivedEvent;
	}

	void Start() {
		//get the language strings
		notificationText = LanguageDictionary.stringList["Here's your gift!"];
		tickerText = LanguageDictionary.stringList["Free gift for you!"];
	}

	public void CheckNotifications () {

		//if there are no time records AND the bank is low, player receives a big gift
		if (P31Prefs.getInt("timeRecords") == 0 && Bank.balance < 200) {
			// Without time records and with fewer than 200 coins, the gift is 200 instead of 50
			// and comes at once, with no notification.
			gift = 200;
			ShowGiftButton();
        } else {

			//if receives a notification for the first time
        	if (PlayerPrefs.GetInt("firstNotification") == 0) {
				// Only the first check schedules a notification. Later ones wait for AddCoins to
				// reschedule.
				SetNotification();
        	}

			//if not first time, simply checks for notification
        	EtceteraAndroid.checkForNotifications();
        }
	}

	void SetNotification() {
		//extra data alternates so only the latest notification is recognised
		ChangeExtraData();

		//schedule a new notification unless alerts are turned off
		if (P31Prefs.getInt("alerts") == 0) {
			//create a new notification
			notificationId = EtceteraAndroid.scheduleNotification( notificationInterval, notificationTitle, notificationText,
				tickerText, extraData, "small_icon", "large_icon", 50 );
        }

		// we need to remove the previous notification: store the notification ID now. we also need to track the time it was stored.
		PlayerPrefs.SetInt( "notificationId", notificationId );
		lastNotification = Time.realtimeSinceStartup;
		// nextNotification takes the interval, and lastNotification marks real time since startup
		// when it was set.
		nextNotification = notificationInterval;

		PlayerPrefs.SetInt("firstNotification", 1);
	}

	void ChangeExtraData() {
		// This flips the stored value between 0 and 1 and reads it back, so extraData always
		// matches the saved one.
		int currentExtraData = P31Prefs.getInt("currentExtraData");
        if (currentExtraData == 0) {
			P31Prefs.setInt("currentExtraData", 1);
		} else {
			P31Prefs.setInt("currentExtraData", 0);
		}
        currentExtraData = P31Prefs.getInt("currentExtraData");
        extraData = currentExtraData.ToString ();
	}

	void ShowGiftButton() {
		giftButton.SetActive(true);
		freeCoinsButton.SetActive(false);
		rouletteButton.SetActive(false);
	}

	IEnumerator AddCoins() {
		giftButton.SetActive(false);
		int currentBalance = Bank.balance;
		// Adds one coin per frame, so a 50-coin gift takes 50 frames to count up.
		while (Bank.balance < gift + currentBalance) {
			Bank.manager.ChangeBalance(1);
			yield return 0;
		}
		PlayerPrefs.SetInt("bank", Bank.balance);

		//increase notifications interval on the long run
		P31Prefs.setInt("not", P31Prefs.getInt("not") + 1);
		// The counter goes up before the check, so the first gift keeps 120; the second sets 240,
		// then 1800, 3600, 7200, and 21600 from the sixth on.
		int notificationNumber = P31Prefs.getInt("not");
		if (notificationNumber == 2) {
			notificationInterval = 240;
		} else if (notificationNumber == 3) {
			notificationInterval = 1800;
		} else if (notificationNumber == 4) {
			notificationInterval = 3600;
		} else if (notificationNumber == 5) {
			notificationInterval = 7200;
		} else if (notificationNumber > 5) {
			notificationInterval = 21600;
		}

		//cancel all alarms and create the next one
		int lastId = PlayerPrefs.GetInt("notificationId");
		// Both cancels run before SetNotification, so only the newly scheduled one remains.
		EtceteraAndroid.cancelNotification( lastId );
		EtceteraAndroid.cancelAllNotifications();
		SetNotification();

		// Any nonzero value stops CheckNotifications from giving the big first gift again.
		P31Prefs.setInt("timeRecords", 47);

		// Clearing pending stops the gift button from coming back on the next notification event.
		PlayerPrefs.SetInt("pending", 0);

		giftButton.SetActive(false);
		Invoke("ShowRoulette", 0.5f);
	}

	public void GetGift() {
		StartCoroutine(AddCoins());
	}

	void ShowRoulette() {
		rouletteButton.SetActive(true);
		Roulette.manager.RefreshStatus();
	}


	void notificationReceivedEvent( string extraData ) {
		int currentExtraData = P31Prefs.getInt("currentExtraData");
		// Only a notification carrying the current alternating value marks a gift as pending.
		if (extraData == currentExtraData.ToString()) {
			PlayerPrefs.SetInt("pending", 1);
			ShowGiftButton();
		}

		// A pending flag saved earlier still shows the button, even for a notification with an old
		// value.
		if (PlayerPrefs.GetInt("pending") == 1) {
			ShowGiftButton();
		}
	}
}
