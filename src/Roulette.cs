/*
 * Shows on its own Text whether the bank holds the 100 coins a roll costs, refreshing each time
 * the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Roulette : MonoBehaviour {

	public static Roulette manager;
	// Coins a roll costs.
	private static int rollPrice = 100;
	private Text statusDisplay;

	void Awake(){
		manager = GetComponent<Roulette>();
		statusDisplay = GetComponent<Text>();
	}

	void OnEnable(){
		RefreshStatus();
	}

	public static bool CanRoll(){
		return Bank.balance >= rollPrice;
	}

	public void RefreshStatus(){
		if(CanRoll()){
			statusDisplay.text = LanguageDictionary.stringList["ROULETTE TIME!"];
		}
		else{
			// With a balance of 40, the shortfall shown is 100 - 40 = 60.
			statusDisplay.text = LanguageDictionary.stringList[""] + (rollPrice - Bank.balance) + LanguageDictionary.stringList[" COINS TO GO!"];
		}
	}
}
