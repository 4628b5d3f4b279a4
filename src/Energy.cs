using UnityEngine;

public class Energy : MonoBehaviour {

	public static Energy manager;
	/// <summary>
	/// The energy bar's scale; y is the energy, from 0 to 1.
	/// </summary>
	public static Vector3 size;
	// A full bar lasts this many seconds of running.
	private float fullTime = 30f;

	void Awake(){
		manager = GetComponent<Energy>();
		size = new Vector3(1, 1, 1);
	}

	void Update(){
		if(Game.manager.started && !Player.controller.isDead){
			size.y -= Time.deltaTime / fullTime;
			if(size.y <= 0){
				size.y = 0;
				Game.death = 0;
				Game.manager.Dead();
			}
			transform.localScale = size;
		}
	}

	public void RecoverEnergy(float amount){
		size.y += amount;
		if(size.y > 1){
			size.y = 1;
		}
		transform.localScale = size;
	}
}
