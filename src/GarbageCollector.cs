// Deactivates the items that are behind the player and hands them back to the level.
using UnityEngine;

public class GarbageCollector : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		Transform tr = other.transform;
		int layer = other.gameObject.layer;

		// Colliders on any other layer are ignored.
		if (layer == 14 || layer == 18 || layer == 20 || layer == 21 || layer == 22 || layer == 23
		    || layer == 24 || layer == 25 || layer == 27) {

			// Objects on layers 24 and 25 need a Rigidbody; they are stopped and their rotation
			// reset before reuse.
			if (layer == 25) {
				other.rigidbody.velocity = Vector3.zero;
				tr.localRotation = Quaternion.Euler(0, 270, 0);
			}
			if (layer == 24) {
				other.rigidbody.velocity = Vector3.zero;
				tr.localRotation = Quaternion.Euler(0, 0, 0);
			}

			// On layer 27 the parent is deactivated and handed back instead of the collider's own
			// object.
			if (layer == 27) {
				other.transform.parent.gameObject.SetActive(false);
				Level.manager.AddToGarbage(tr.parent);
			} else {
				other.gameObject.SetActive(false);
				Level.manager.AddToGarbage(tr);
			}
		}
	}
}
