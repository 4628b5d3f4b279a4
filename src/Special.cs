using UnityEngine;

public class Special : MonoBehaviour {

	public static Special manager;
	public static bool activated;
	public bool mushroom;
	public bool doubleCoins;
	// Seconds of game time a special lasts.
	private float specialTime = 10f;

	void Awake(){
		manager = GetComponent<Special>();
	}

	/// <summary>
	/// 1 is the mushroom: the runner turns giant and invulnerable. 2 is double coins.
	/// </summary>
	public void StartSpecial(int special){
		activated = true;
		if(special == 1){
			mushroom = true;
			Player.controller.StartCoroutine("Giant", specialTime);
		}
		if(special == 2){
			doubleCoins = true;
		}
		Invoke("TimeUp", specialTime);
	}

	void TimeUp(){
		CancelSpecial(true);
	}

	/// <summary>
	/// Cut short (timeUp false, as at game over), the pending end is dropped too.
	/// </summary>
	public void CancelSpecial(bool timeUp){
		mushroom = false;
		doubleCoins = false;
		activated = false;
		if(!timeUp){
			CancelInvoke("TimeUp");
		}
	}
}
