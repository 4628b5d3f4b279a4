/*
 * Decides, each time the game-over button is enabled, whether to offer a free-coins video, show
 * the time left until the next gift, or hide itself. The static counters space out the video
 * offers: targetCount moves two ahead each time freeCoinsCount catches up with it, and
 * freeCoinsCount only grows in runs longer than 14 seconds. With such runs, the offer comes on
 * every second enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeCoinsButton : MonoBehaviour {
	public GameObject freecoinsButton;
	public Text freeCoinsText;
	public Image freeCoinsImage;
	private bool canWatch;
	private static int freeCoinsCount = 0, targetCount;
	private static bool canShow;
	private float remainingTimeForNotification;
	private Vector3 freeCoinsPos;
	string timeUnit = " HOURS";

	void OnEnable(){
		if(freeCoinsCount == targetCount){
			targetCount = freeCoinsCount + 2;
			canShow = true;
		}
		else{
			canShow = false;
		}
		freeCoinsPos = freeCoinsText.transform.localPosition;
		// Hidden whenever the roulette can roll or at most one race is recorded.
		if(Roulette.CanRoll() || P31Prefs.getInt("races") <= 1){
			gameObject.SetActive(false);
		}
		else{
			remainingTimeForNotification = Gift.lastNotification + Gift.nextNotification - Time.realtimeSinceStartup;
			if(remainingTimeForNotification < 0){
				remainingTimeForNotification = 0;
			}
			if(Timer.secondsCount > 14){
				freeCoinsCount++;
				if(canShow && AdHandler.isVideoAvailable()){
					freeCoinsText.text = LanguageDictionary.stringList[" FREE COINS!"];
					freeCoinsText.transform.localPosition = new Vector3(-37.8f, freeCoinsPos.y, 0);
					freeCoinsText.rectTransform.sizeDelta = new Vector2(130, 62);
					gameObject.SetActive(true);
					canWatch = true;
					freeCoinsImage.enabled = true;
				}
				else{
					if(remainingTimeForNotification > 0){
						RemainingTime();
					}
					else{
						gameObject.SetActive(false);
					}
				}
			}
			else{
				if(remainingTimeForNotification > 0){
					RemainingTime();
				}
				else{
					gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Converts the seconds left into the largest fitting unit and shows one decimal, e.g. 5400 s
	/// becomes 1.5 HOUR and 9000 s becomes 2.5 HOURS.
	/// </summary>
	void RemainingTime(){
		freeCoinsImage.enabled = false;
		canWatch = false;
		if(remainingTimeForNotification < 60){
			timeUnit = " SECONDS";
		}
		else if(remainingTimeForNotification > 59 && remainingTimeForNotification < 3600){
			timeUnit = " MINUTES";
			remainingTimeForNotification /= 60;
		}
		else if(remainingTimeForNotification > 3599){
			timeUnit = " HOUR";
			remainingTimeForNotification /= 60;
			remainingTimeForNotification /= 60;
			if(remainingTimeForNotification >= 2){
				timeUnit = " HOURS";
			}
		}
		freeCoinsText.text = remainingTimeForNotification.ToString("F1") + LanguageDictionary.stringList[timeUnit] + LanguageDictionary.stringList[" FOR GIFT!"];
		freeCoinsText.transform.localPosition = new Vector3(0, freeCoinsPos.y, 0);
		freeCoinsText.rectTransform.sizeDelta = new Vector2(225, 62);
	}

	public void Watch(){
		if(canWatch){
			AdHandler.ShowVideo("game_over", "money");
			// Sets Game.startCount to 2, which is above the 1 that Game.Ads needs before it shows
			// interstitials.
			Game.startCount = 2;
			gameObject.SetActive(false);
		}
	}
}
