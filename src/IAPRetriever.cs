// Simple class that effectively gives the player its bought items.
using UnityEngine;
using Prime31;

/// <summary>
/// Turns a purchased product ID into saved rewards by writing P31Prefs keys; it keeps no state of
/// its own.
/// </summary>
public class IAPRetriever : MonoBehaviour {

	/// <summary>
	/// Subscribes only while enabled, so purchases finishing while this object is inactive are not
	/// granted through this path.
	/// </summary>
	void OnEnable() {
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
	}

	/// <summary>
	/// Unsubscribing mirrors OnEnable, so a disabled or destroyed object gets no further callbacks.
	/// </summary>
	void OnDisable() {
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
	}

	/// <summary>
	/// Only the product ID is passed on; the rest of the purchase data is not used.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase ) {
		RetrieveProduct(purchase.productId);
	}

	/// <summary>
	/// Static, so it can also be called directly with a product ID and no instance. Each pack or
	/// character matches two IDs, one per naming, and an ID that matches nothing grants no coins,
	/// lives or characters.
	/// </summary>
	public static void RetrieveProduct(string productID) {

		//game items that have similar name on android and ios
		int coins = P31Prefs.getInt("bank");
		// Both balances are read once before any branch, so a grant adds to the stored value, not
		// to one changed earlier in this call.
		int lives = P31Prefs.getInt("life");

		/* In-App coins */
		if (productID == "coins_pack01" || productID == "rr_coinspack01") {
			// For example, with 300 stored coins, buying coins_pack01 or rr_coinspack01 saves
			// 5300.
			P31Prefs.setInt("bank", coins + 5000);
		}

		if (productID == "coins_pack02" || productID == "rr_coinspack02") {
			P31Prefs.setInt("bank", coins + 12500);
		}

		if (productID == "coins_pack03" || productID == "rr_coinspack03") {
			P31Prefs.setInt("bank", coins + 50000);
		}

		/* IAP no Ads */
		if (productID == "life_pack01") {
			// Only life_pack01 has a single ID; it adds 3 to the stored lives.
			P31Prefs.setInt("life", lives + 3);
		}
		P31Prefs.setInt("remove_ads", 1);


		//if productID is a char, unlock it
		if (productID == "unlock_char01" || productID == "rr_char_01") {
			// Each character purchase sets charLockN to 1 for its number N, from 1 to 34; a repeat
			// purchase writes the same 1 again.
			P31Prefs.setInt("charLock1", 1);
		}
		if (productID == "unlock_char02" || productID == "rr_char_02") {
			P31Prefs.setInt("charLock2", 1);
		}
		if (productID == "unlock_char03" || productID == "rr_char_03") {
			P31Prefs.setInt("charLock3", 1);
		}
		if (productID == "unlock_char04" || productID == "rr_char_04") {
			P31Prefs.setInt("charLock4", 1);
		}
		if (productID == "unlock_char05" || productID == "rr_char_05") {
			P31Prefs.setInt("charLock5", 1);
		}
		if (productID == "unlock_char06" || productID == "rr_char_06") {
			P31Prefs.setInt("charLock6", 1);
		}
		if (productID == "unlock_char07" || productID == "rr_char_07") {
			P31Prefs.setInt("charLock7", 1);
		}
		if (productID == "unlock_char08" || productID == "rr_char_08") {
			P31Prefs.setInt("charLock8", 1);
		}
		if (productID == "unlock_char09" || productID == "rr_char_09") {
			P31Prefs.setInt("charLock9", 1);
		}
		// From here on both the IDs and the keys use two digits; below 10 the IDs keep a leading
		// zero (char09) that the key drops (charLock9).
		if (productID == "unlock_char10" || productID == "rr_char_10") {
			P31Prefs.setInt("charLock10", 1);
		}
		if (productID == "unlock_char11" || productID == "rr_char_11") {
			P31Prefs.setInt("charLock11", 1);
		}
		if (productID == "unlock_char12" || productID == "rr_char_12") {
			P31Prefs.setInt("charLock12", 1);
		}
		if (productID == "unlock_char13" || productID == "rr_char_13") {
			P31Prefs.setInt("charLock13", 1);
		}
		if (productID == "unlock_char14" || productID == "rr_char_14") {
			P31Prefs.setInt("charLock14", 1);
		}
		if (productID == "unlock_char15" || productID == "rr_char_15") {
			P31Prefs.setInt("charLock15", 1);
		}
		if (productID == "unlock_char16" || productID == "rr_char_16") {
			P31Prefs.setInt("charLock16", 1);
		}
		if (productID == "unlock_char17" || productID == "rr_char_17") {
			P31Prefs.setInt("charLock17", 1);
		}
		if (productID == "unlock_char18" || productID == "rr_char_18") {
			P31Prefs.setInt("charLock18", 1);
		}
		if (productID == "unlock_char19" || productID == "rr_char_19") {
			P31Prefs.setInt("charLock19", 1);
		}
		if (productID == "unlock_char20" || productID == "rr_char_20") {
			P31Prefs.setInt("charLock20", 1);
		}
		if (productID == "unlock_char21" || productID == "rr_char_21") {
			P31Prefs.setInt("charLock21", 1);
		}
		if (productID == "unlock_char22" || productID == "rr_char_22") {
			P31Prefs.setInt("charLock22", 1);
		}
		if (productID == "unlock_char23" || productID == "rr_char_23") {
			P31Prefs.setInt("charLock23", 1);
		}
		if (productID == "unlock_char24" || productID == "rr_char_24") {
			P31Prefs.setInt("charLock24", 1);
		}
		if (productID == "unlock_char25" || productID == "rr_char_25") {
			P31Prefs.setInt("charLock25", 1);
		}
		if (productID == "unlock_char26" || productID == "rr_char_26") {
			P31Prefs.setInt("charLock26", 1);
		}
		if (productID == "unlock_char27" || productID == "rr_char_27") {
			P31Prefs.setInt("charLock27", 1);
		}
		if (productID == "unlock_char28" || productID == "rr_char_28") {
			P31Prefs.setInt("charLock28", 1);
		}
		if (productID == "unlock_char29" || productID == "rr_char_29") {
			P31Prefs.setInt("charLock29", 1);
		}
		if (productID == "unlock_char30" || productID == "rr_char_30") {
			P31Prefs.setInt("charLock30", 1);
		}
		if (productID == "unlock_char31" || productID == "rr_char_31") {
			P31Prefs.setInt("charLock31", 1);
		}
		if (productID == "unlock_char32" || productID == "rr_char_32") {
			P31Prefs.setInt("charLock32", 1);
		}
		if (productID == "unlock_char33" || productID == "rr_char_33") {
			P31Prefs.setInt("charLock33", 1);
		}
		// Character 34 is the highest one this method unlocks; any higher ID falls through every
		// branch.
		if (productID == "unlock_char34" || productID == "rr_char_34") {
			P31Prefs.setInt("charLock34", 1);
		}
	}
}
