/*
 * Zeroes the stored bank, the flags and the first 25 charLock values, then clears all PlayerPrefs.
 */
using UnityEngine;

public class ResetButton : MonoBehaviour {
	public void ResetAll () {
		P31Prefs.setInt("bank", 0);
		P31Prefs.setInt("follow", 0);
		P31Prefs.setInt("rate", 0);
		P31Prefs.setInt("rateReward", 0);
		for(int i = 0; i < 25; i++){
			P31Prefs.setInt("charLock" + i, 0);
		}
		PlayerPrefs.DeleteAll();
	}
}
