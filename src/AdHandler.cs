/*
 * Wraps the ad services behind static calls: Initialize sets up Chartboost and Unity Ads, Cache
 * and ShowInterstitial handle the game-over interstitial, and ShowVideo plays a Unity Ads rewarded
 * video. The static reward field is set by ShowVideo and read by Reward, so what a finished video
 * pays depends on the last ShowVideo call. Reward and failure handling are reached both from the
 * Unity Ads result callback and from the Chartboost events this component subscribes to while
 * enabled. An unfinished video, or a failed Chartboost video load, ends the run through
 * Game.manager.GameOver.
 */
using UnityEngine;
using Prime31;

public class AdHandler : MonoBehaviour {
	
	/// <summary>
	/// Selects what Reward grants: "money" adds 30 coins, "getup" revives the player, and any other
	/// value grants nothing.
	/// </summary>
	public static string reward = "money";
	public static string unityAdsID = "YOUR_UNITY_ADS_GAME_ID";
	public static string adColonyStore = "";
	public static string adColonyAppID = "";
	public static string adColonyZoneID = "";
	public static string chartboostAndroidAppID = "YOUR_CHARTBOOST_ANDROID_APP_ID";
	public static string chartboostAndroidSign = "YOUR_CHARTBOOST_ANDROID_APP_SIGNATURE";
	public static string chartboostIOSAppID = "YOUR_CHARTBOOST_IOS_APP_ID";
	public static string chartboostIOSSign = "YOUR_CHARTBOOST_IOS_APP_SIGNATURE";
	public static string AdbuddizAndroidID = "YOUR_ADBUDDIZ_ANDROID_PUBLISHER_KEY";
	public static string AdbuddizIOSID = "YOUR_ADBUDDIZ_IOS_PUBLISHER_KEY";

	/// <summary>
	/// Subscriptions exist only while the component is enabled, and OnDisable removes them, so the
	/// static events keep no handler of a disabled object.
	/// </summary>
	void OnEnable(){
		Chartboost.didFailToCacheInterstitialEvent += didFailToLoadInterstitialChartboost;
		Chartboost.didCompleteRewardedVideoEvent += didCompleteRewardedVideoChartboost;
		Chartboost.didFinishRewardedVideoEvent += didFinishRewardedVideoChartboost;
		Chartboost.didFailToLoadRewardedVideoEvent += didFailToLoadRewardedVideoChartboost;
	}

	void OnDisable(){
		Chartboost.didFailToCacheInterstitialEvent -= didFailToLoadInterstitialChartboost;
		Chartboost.didCompleteRewardedVideoEvent -= didCompleteRewardedVideoChartboost;
		Chartboost.didFinishRewardedVideoEvent -= didFinishRewardedVideoChartboost;
		Chartboost.didFailToLoadRewardedVideoEvent -= didFailToLoadRewardedVideoChartboost;
	}
	
	void didFailToLoadInterstitialChartboost( string location, string error )
	{
		Debug.Log( "Chartboost falhou: " + error );
	}

	/// <summary>
	/// Ends the run, as the Unity Ads path does for a video that was not finished.
	/// </summary>
	void didFailToLoadRewardedVideoChartboost( string location, string error )
	{
		Game.manager.GameOver();
	}

	void didFinishRewardedVideoChartboost( string location, string reason)
	{
		print("Falhou em " + location + " porque " + reason);
	}

	void didCompleteRewardedVideoChartboost( int reward )
	{
		Reward();
	}

	/// <summary>
	/// Resumes an Everyplay recording that ShowVideo paused. In the money case the coins go both to
	/// the live Bank and, separately, to the saved "bank" key.
	/// </summary>
	public static void Reward(){
		if(Everyplay.IsPaused()){
			Everyplay.ResumeRecording();
		}
		if(reward == "money"){
			Bank.manager.ChangeBalance(30);
			Roulette.manager.RefreshStatus();
			P31Prefs.setInt("bank", P31Prefs.getInt("bank") + 30);
		}
		else if(reward == "getup"){
			Player.controller.GetUp();
		}
	}

	public static void ShowInterstitial(string location){
		if(P31Prefs.getInt("remove_ads") != 1){
			Prime31.Chartboost.showInterstitial("None"); 
		}
	}

	public static void ShowVideo(string location, string videoReward){
		reward = videoReward;
		if(Everyplay.IsRecording()){
			Everyplay.PauseRecording();
		}
		if(UnityEngine.Advertisements.Advertisement.isReady(null)){
			UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
			options.pause = true;
			options.resultCallback = result => {
				if(result == UnityEngine.Advertisements.ShowResult.Finished){
					Reward();
				}
				else{
					Game.manager.GameOver();
				}
			};
			UnityEngine.Advertisements.Advertisement.Show(null, options);
		}
	}

	public static bool isVideoAvailable(){
		return UnityEngine.Advertisements.Advertisement.isReady(null);
	}

	public static void Cache(string location){
		Chartboost.cacheInterstitial (location);
	}
	
	public static void Initialize(){
		unityAdsID = "YOUR_UNITY_ADS_GAME_ID";
		Chartboost.init(chartboostAndroidAppID, chartboostAndroidSign, chartboostIOSAppID, chartboostIOSSign, true);
		if(UnityEngine.Advertisements.Advertisement.isSupported){
			UnityEngine.Advertisements.Advertisement.allowPrecache = true;
			UnityEngine.Advertisements.Advertisement.Initialize (unityAdsID, false); 
		}
	}

	void log(string log){
		Debug.Log(log);
	}
}
