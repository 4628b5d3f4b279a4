using UnityEngine;
using UnityEngine.UI;

public class Bank : MonoBehaviour {

	public static Bank manager;
	public static int balance;
	public static int newCoins;
	private Text bankDisplay;
	private Animator animator;
	private int playSound;
	/// <summary>
	/// Loads the saved coin balance; a stored value above 4500 is replaced with 600.
	/// </summary>
	void Awake(){
		manager = GetComponent<Bank>();
		bankDisplay = GetComponent<Text>();
		balance = PlayerPrefs.GetInt("bank");
		if(balance > 4500){
			balance = 600;
		}
		animator = transform.parent.GetComponent<Animator>();
		playSound = 0;
	}

	void Start () {
		ChangeBalance(0);
	}

	/// <summary>
	/// The first call, from Start, shows the balance silently; every later call plays the coin
	/// sound. newCoins tracks the gain since the last SaveStats.
	/// </summary>
	public void ChangeBalance(int quantity){
		balance += quantity;
		bankDisplay.text =balance.ToString();
		animator.SetTrigger("changeBalance");
		newCoins += quantity;
		if(playSound == 1){
			Audio.manager.PlayMoedas();
		}
		else{
			playSound = 1;
		}
	}
}
