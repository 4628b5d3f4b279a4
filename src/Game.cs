/*
 * Central run controller held in the static manager. Awake loads the language, the chosen
 * character and the unlocked characters; StartGame begins the run; Dead stops the player and
 * offers the get-up button; and GameOver shows ads, saves stats, fills the score panel and reports
 * to Play Games. GameOver calls SaveStats before CheckAchievements, so the best time it reads
 * already includes this run. Static fields such as death and startCount carry values across scene
 * loads and are set by other components, e.g. PlayerCollider writes death before calling Dead.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Prime31;

public class Game : MonoBehaviour {
	public Font japaneseFont, arabicFont, traditionalChineseFont;
	public static Game manager;
	public static int chosenChar;
	public static bool testMode = false;
	public GameObject pauseButton, panelGameOver, panelHUD, panelRate, getUpButton, flash;
	public Transform[] waterSplash = new Transform[2];
	public bool started;
	public static string[] charNames = new string[] {"Axel Windrunner","Tommy Run","Mary Speed","Turbo Jones","Britney Speed","Harley Dave","Sharp Mike","Alfred","Ninja Guy","The Running Dead","Robbert","Red Max","Volt","Black Mamba","Rainbow","Pew Die Gump","DaRk_LoRd_666","Chuck Morris","Agent 51","Sheriff","Paiasso","Mr. Officer","Disco Dude","Kawai","Peace Enforcer","Horseman", "Blue", "Pink", "Red", "Yellow", "Black", "Vaca Loca", "Capitalist", "Sharon Flatfoot"};
	/// <summary>
	/// Sized from charNames once when the class loads, so adding a name also grows this array.
	/// </summary>
	public static int[] charLocks = new int[charNames.Length];
	public static List<int> alreadyUnlocked = new List<int>();
	public Text finalScore, bestScore;
	public GameObject gameOverBank;
	public static float timeScale = 1;
	public static int death = 0, startCount = 0;
	
	void Awake(){
		LanguageDictionary.DetectLanguage();
		manager = GetComponent<Game>();
		chosenChar = PlayerPrefs.GetInt("chosenChar");
		// alreadyUnlocked is static, so it is cleared before being rebuilt from the stored
		// charLock flags.
		alreadyUnlocked.Clear();
		// Characters 0 and 15 get their charLock flag set on every launch.
		P31Prefs.setInt("charLock0", 1);
		P31Prefs.setInt("charLock15", 1);
		for(int i = 0; i < charNames.Length; i++){
			if(PlayerPrefs.GetInt("charLock" + i) == 1){
				charLocks[i] = 1;
				alreadyUnlocked.Add(i);
			}
		}
		// Counts scene loads of this controller; Ads shows interstitials only once the count
		// exceeds 1.
		startCount++;
	}

	void Start () {
		Audio.manager.PlayTheme(false, 0);
		P31Prefs.setInt("matches",P31Prefs.getInt("matches") + 1);
		started = false;
		Time.timeScale = timeScale;
	}

	public void StartGame(){
		started = true;
		Player.controller.enabled = true;
		Audio.manager.PlayTheme(true);
		Audio.manager.PlaySteps(true);
		StartCoroutine(Timer.manager.TimeCounter());
		pauseButton.SetActive(true);
	}

	public void Dead(){
		if(!Player.controller.isDead){
			if(Timer.manager != null){
				Timer.manager.enabled = false;
				Timer.manager.multiplier = 0;
			}
			Player.controller.enabled = false;
			pauseButton.SetActive(false);
			if(chosenChar == 15){
				Audio.manager.PewDeath();
			}
			Audio.manager.PlayDeath();
			Audio.manager.PlayTheme(false, 0);
			Audio.manager.PlaySteps(false);
			// death is set by the collider before Dead is called: 0 plays the forward fall, 1 the
			// backward fall, and any other value plays neither.
			if(death == 0){
				Player.controller.animator.SetTrigger("fall");
			}
			if(death == 1){
				Player.controller.animator.SetTrigger("fallBack");
			}
			getUpButton.SetActive(true);
			Player.controller.isDead = true;
		}
	}

	/// <summary>
	/// Random.Range with int bounds excludes 4, so ad is 0 to 3, and a cached interstitial shows
	/// with a 3 in 4 chance. The cache request runs every time so that one is ready for later game
	/// overs.
	/// </summary>
	void Ads (){
		int ad = Random.Range(0,4);
		if(ad != 0 && startCount > 1 && Prime31.Chartboost.hasCachedInterstitial("game_over")){
			AdHandler.ShowInterstitial("game_over");
		}
		AdHandler.Cache("game_over");
	}

	public void GameOver(){
		Gift.manager.CheckNotifications();
		Ads();
		Audio.manager.PlayTheme(false, 0);
		panelHUD.SetActive(false);
		Special.manager.CancelSpecial(false);
		Invoke("ShowGameOver", 1);
		SaveStats();
		// Formats seconds as m:ss, e.g. 125.7 s gives 2:05.
		string score = string.Format("{0:0}:{1:00}", Mathf.Floor(Timer.secondsCount / 60), Mathf.Floor(Timer.secondsCount % 60));
		finalScore.text = score;
		float bestRaceTime = P31Prefs.getFloat("bestTime");
		string bestTime = string.Format("{0:0}:{1:00}", Mathf.Floor(bestRaceTime / 60), Mathf.Floor(bestRaceTime % 60));
		bestScore.text = LanguageDictionary.stringList["BEST: "] + bestTime;
		CheckAchievements();
	}

	void ShowGameOver(){
		Audio.manager.PlayGameOver();
		panelGameOver.SetActive(true);
		gameOverBank.SetActive(true);
	}

	/// <summary>
	/// Saves life, the last and best run times and the bank, then folds this run's newly earned
	/// coins into a running total and resets newCoins.
	/// </summary>
	public void SaveStats(){
		P31Prefs.setInt("life", Life.balance);
		P31Prefs.setFloat("lastTime", Timer.secondsCount);
		if(Timer.secondsCount > P31Prefs.getFloat("bestTime")){
			P31Prefs.setFloat ("bestTime", Timer.secondsCount);
		}
		PlayerPrefs.SetInt("bank", Bank.balance);	
		// The running total is stored multiplied by 17 and read back by dividing; totals above
		// 50000 restart at 0. Example: a stored 170 plus 5 new coins gives 15, written as 255,
		// 285, 240 and 270 under the four keys.
		int deadRate = PlayerPrefs.GetInt("randomUselessNumberOfDeath")/17;
		if(deadRate > 50000){
			deadRate = 0;
		}
		PlayerPrefs.SetInt("randomUselessNumberOfDeath", (deadRate + Bank.newCoins)*17);
		PlayerPrefs.SetInt("randomUselessNumberOfLife", (deadRate + Bank.newCoins)*19);
		PlayerPrefs.SetInt("randomNumberChosenByDevil", (deadRate + Bank.newCoins)*16);
		PlayerPrefs.SetInt("randomNumberChosenByGod", (deadRate + Bank.newCoins)*18);
		int races = P31Prefs.getInt("races");
		P31Prefs.setInt("races",races + 1);
		PlayerPrefs.SetInt("newTutorial", 1);
		P31Prefs.setInt("tutorial", 1);
		Bank.newCoins = 0;
	}

	void CheckAchievements(){
		int deadRate = PlayerPrefs.GetInt("randomUselessNumberOfDeath")/17;
		PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_LONGEST_TIME", (long)Timer.secondsCount, "");
		// Submits the running total, rebuilt the same way as in SaveStats.
		PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_MOST_DEATHS", deadRate, "");
		if(P31Prefs.getInt("tutorial") == 1){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_WAKE_UP", true);
		}
		if(P31Prefs.getFloat("bestTime") >= 60){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_1_MINUTE", true);
		}
		if(P31Prefs.getFloat("bestTime") >= 120){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_2_MINUTES", true);
		}
		if(P31Prefs.getFloat("bestTime") >= 180){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_3_MINUTES", true);
		}
		if(P31Prefs.getFloat("bestTime") >= 240){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_4_MINUTES", true);
		}
		if(P31Prefs.getFloat("bestTime") >= 300){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_5_MINUTES", true);
		}
		if(P31Prefs.getFloat("bestTime") >= 360){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_6_MINUTES", true);
		}
		if(P31Prefs.getFloat("bestTime") >= 420){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_7_MINUTES", true);
		}
		// Balance thresholds are strict, so a balance of exactly 50 unlocks nothing here.
		if(Bank.balance > 50){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_50_POINTS", true);
		}
		if(Bank.balance > 75){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_75_POINTS", true);
		}
		if(Bank.balance > 100){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_100_POINTS", true);
		}
		if(Bank.balance > 150){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_150_POINTS", true);
		}
		// The increment is applied at most once per game over, when any character has a nonzero
		// charLock.
		for(int i = 0; i < charNames.Length; i++){
			if(P31Prefs.getInt("charLock" + i) != 0){
				PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_VISIT_CHARACTER_STORE", 25);
				break;
			}
		}
		if(P31Prefs.getInt("charLock1") != 0 && P31Prefs.getInt("charLock2") != 0 && P31Prefs.getInt("charLock3") != 0 && P31Prefs.getInt("charLock4") != 0){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_VISIT_CHARACTER_STORE", true);
		}
	}
}
