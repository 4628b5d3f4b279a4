/*
 * Relays hits on this child collider to the parent WaterBoy: layer 8 kills it by collision or
 * trigger, layers 12 and 13 make it jump, and objects on layer 10 are hidden.
 */
using UnityEngine;

public class WaterBoyCollider : MonoBehaviour {

	private WaterBoy npc;

	void OnEnable () {
		npc = transform.parent.GetComponent<WaterBoy>();
	}

	void OnCollisionEnter(Collision other){
		int layer = other.gameObject.layer;
		if(layer == 8){
			npc.Death(0);
		}
	}

	void OnTriggerEnter(Collider other){
		int layer = other.gameObject.layer;
		if(layer == 8){
			RandomReaction(0);
		}
		if(layer == 10){
			other.gameObject.SetActive(false);
		}
		if(layer == 12){
			npc.Jump();
		}
		if(layer == 13){
			npc.Jump();
		}
	}

	void RandomReaction(int death){
		npc.Death (death);
	}
}
