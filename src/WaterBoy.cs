using UnityEngine;

/// <summary>
/// The runner who stands by the track holding water. He falls as a rival does, on the model at child 0.
/// </summary>
public class WaterBoy : MonoBehaviour {

	private Animator animator;
	private float jumpSpeed = 8f;

	void Awake(){
		animator = transform.GetChild(0).GetComponent<Animator>();
	}

	public void Death(int deathStyle){
		if(deathStyle == 0){
			animator.SetTrigger("fall");
		}
		else{
			animator.SetTrigger("fallBack");
		}
		collider.enabled = false;
	}

	public void Jump(){
		animator.SetTrigger("jump");
		rigidbody.velocity = new Vector3(rigidbody.velocity.x, jumpSpeed, rigidbody.velocity.z);
	}
}
