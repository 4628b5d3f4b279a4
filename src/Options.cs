/*
 * Toggles this panel's visibility; Escape closes it while it is shown.
 */
using UnityEngine;

public class Options : MonoBehaviour {

	void Update(){
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(gameObject.activeSelf){
				ShowOptions ();
			}
		}
	}

	public void ShowOptions(){
		if(!gameObject.activeSelf){
			gameObject.SetActive(true);
		}
		else{
			gameObject.SetActive(false);
		}
	}
}
