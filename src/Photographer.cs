/*
 * Once a layer-8 collider enters the trigger while no mushroom is active, turns body every frame
 * to face it, keeping the body's own height so the turn stays level.
 */
using UnityEngine;

public class Photographer : MonoBehaviour
{
	public Transform body;
	bool record;
	Transform target;

	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.layer == 8 && !Special.manager.mushroom)
		{
			 target = other.transform;
			 record = true;
		}
	}
	
	void Update()
	{
		if(record)
		{
			Vector3 lookAtPos = new Vector3(target.position.x, body.position.y, target.position.z);
			body.LookAt(lookAtPos);
		}
	}
}
