using UnityEngine;
using System.Collections;

public class Animal : MonoBehaviour 
{
	private float jumpSpeed = 4.1f;
	private int direction = 1;

	public bool canJump = true;

	/// <summary>
	/// Runs on every re-enable, so a reused animal is reset and starts hopping again.
	/// </summary>
	private void OnEnable()
	{
        //Ativa a animação
		GetComponent<Animator>().enabled = true;
		canJump = true;

		//Identifica em que lado da tela o animal está e altera a direção de seu pulo
		if(transform.localPosition.x >= 3f)
		{
			// Between -3 and 3 the previous direction is kept, which is 1 on the first enable.
			direction = -1;
		}
		else if(transform.localPosition.x <= -3f)
		{
			direction = 1;
		}

		//Executa a animação de pulo
		StartCoroutine(Jump(direction));
	}

	/// <summary>
	/// Once per second the velocity is replaced by a hop of 4.1 sideways and 4.1 up. The loop ends
	/// when canJump is false, and Unity stops it when the object is disabled.
	/// </summary>
	private IEnumerator Jump(int startDirection)
	{
		//Pula enquanto ainda estiver ativo
		while(canJump)
		{
			Quaternion rotation = transform.localRotation;
			//Verifica em que metade da tela está o animal e reverte o pulo quando chega nas extremidades
			if(transform.localPosition.x >= 3f)
			{
				transform.localRotation = Quaternion.Euler(0f, 270f, 0f);
				// Facing and direction flip at x = ±3, so the animal bounces between the track
				// edges.
				startDirection = -1;
			}
			else if(transform.localPosition.x <= -3f)
			{
				transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
				startDirection = 1;
			}

			//Zera a velocidade e aplica um novo impulso de pulo na direção atual
			rigidbody.velocity = Vector3.zero;
			rigidbody.velocity = new Vector3(jumpSpeed * startDirection, jumpSpeed, rigidbody.velocity.z);

			yield return new WaitForSeconds(1f);
		}
	}

	/// <summary>
	/// Zeroed so a later re-enable does not carry the old motion.
	/// </summary>
	private void OnDisable()
	{
        //Cancela o impulso do objeto
		rigidbody.velocity = Vector3.zero;
	}
}
