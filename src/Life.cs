/*
 * Holds and shows the life count. It is loaded from the saved "life" value and set to 1 when no
 * race is recorded or more than 3 are stored; ChangeLife updates and animates the display.
 */
using UnityEngine;
using UnityEngine.UI;

public class Life : MonoBehaviour {

	public static Life manager;
	public static int balance;
	private Text lifeDisplay;
	private Animator animator;
	void Awake(){
		manager = GetComponent<Life>();
		lifeDisplay = GetComponent<Text>();
		balance = P31Prefs.getInt("life");
		if(P31Prefs.getInt("races") == 0 || balance > 3){
			balance = 1;
		}
		animator = transform.parent.GetComponent<Animator>();
	}

	void Start () {
		ChangeLife(0);
	}

	public void ChangeLife(int quantity){
		balance += quantity;
		lifeDisplay.text =balance.ToString();
		animator.SetTrigger("changeBalance");
	}
}
