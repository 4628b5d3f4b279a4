/*
 * Hides the target object each time this object becomes active.
 */
using UnityEngine;

public class OnEnableDisable : MonoBehaviour
{
	public GameObject target;
	
	void OnEnable ()
	{
		target.SetActive(false);
	}
}
