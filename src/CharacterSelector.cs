/*
 * Drives the character select screen. When a character on layer 19 enters this trigger, it becomes
 * the focused one, is scaled up, and its details fill the UI; leaving the trigger scales it back
 * down. The start button either starts a Google Play purchase for a locked character or saves the
 * choice and loads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class CharacterSelector : MonoBehaviour {
	public static CharacterSelector manager;
	public GameObject Facebook;
	public Text charName, charDescription, charPrice;
	public Image playIcon, startButton;
	public Sprite greenButton, orangeButton;
	int charNumber;
	GameObject character;
	float zoomScale = 1.5f;
	void Awake(){
		manager = GetComponent<CharacterSelector>();
	}
	void OnEnable(){
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
	}

	void OnDisable(){
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
	}

	/// <summary>
	/// Redraws the focused character half a second after any successful purchase.
	/// </summary>
	void purchaseSucceededEvent(GooglePurchase purchase){
		Invoke("RefreshButton", 0.5f);
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.layer == 19){
			character = other.gameObject;
			RefreshButton ();
		}
	}

	void RefreshButton(){
		CharDetails details = character.GetComponent<CharDetails>();
		character.GetComponent<Animator>().SetTrigger("jump");
		charNumber = details.number;
		audio.Play();
		Game.chosenChar = charNumber;
		charName.text = Game.charNames[charNumber];
		charDescription.text = details.description;
		// A charLock value of 0 means locked, which shows the green buy button with the price; any
		// other value shows the play icon and no price.
		if(P31Prefs.getInt("charLock" + charNumber) == 0){
			playIcon.enabled = false;
			startButton.sprite = greenButton;
			charPrice.text = "US$\n" + details.price;
		}
		else{
			playIcon.enabled = true;
			startButton.sprite = orangeButton;
			charPrice.text = "";
		}
		if(charNumber == 0){
			Facebook.SetActive(true);
		}
		if(charNumber == 15){
			character.audio.Play();
		}
		iTween.ScaleTo(character.transform.GetChild(0).gameObject, new Vector3(zoomScale,zoomScale,zoomScale), 0.5f);
	}

	public void StartButton(){
		if(P31Prefs.getInt("charLock" + charNumber) == 0){
			// Product ids use two-digit numbers, e.g. character 7 gives "unlock_char07".
			GoogleIAB.purchaseProduct("unlock_char" + charNumber.ToString("00"));
		}
		else{
			PlayerPrefs.SetInt("chosenChar", charNumber);
			Application.LoadLevel("gameplay");
		}
	}

	void OnTriggerExit(Collider other){
		if(other.gameObject.layer == 19){
			iTween.ScaleTo(other.transform.GetChild(0).gameObject, new Vector3(1,1,1), 0.5f);
			if(other.GetComponent<CharDetails>().number == 0){
				Facebook.SetActive(false);
			}
		}
	}
}
