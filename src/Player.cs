/*
 * Controls the player's runner. Awake spawns the chosen model and animator controller and
 * publishes this component as the static controller, whose arrays NPC copies for its own models.
 * Each frame forces forward speed, turns keyboard, joystick and touch input into lane changes and
 * jumps, and eases x toward the current lane of -2, 0 or 2. GetUp restores the game after a fall,
 * and StartAutoPilot gives timed invulnerability through god, which Giant also starts for its own
 * duration.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour
{
	public static Player controller;

	[Tooltip("Modelos 3D de todos os corredores")]
	public Transform[] character = new Transform[31];
	[Tooltip("Mantenha a variável Animator vazia")]
	public Animator animator;
	[Tooltip("Coloque o Controller de animação que será usado em todos os personagens")]
	public RuntimeAnimatorController[] animatorController = new RuntimeAnimatorController[31];

	private int lane;
	public bool isDead = false;
	public Transform currentCharacter;
	private int levelTheme;
	public bool god;
	private int jumpCount = 0;
	private int controlScheme;
	
	public float runSpeed = 14.0f;
	private float changeSpeed = 5f;
	private float jumpSpeed = 7.75f;
	private float sensitivity = 4.0f;

	private bool canMove = true;

	public Transform dust;
	public Transform waterSplash;

	public AudioClip[] jumpAudio = new AudioClip[1];

	private void Awake()
	{
		// A missing key yields 0, so model 0 is used.
		int chosenChar = PlayerPrefs.GetInt("chosenChar");

		controller = GetComponent<Player>();
		currentCharacter = Instantiate(character[chosenChar]) as Transform;
		currentCharacter.parent = transform;
		// Scale 13.5 and offset -0.35 match the values NPC uses and the ones Giant restores.
		currentCharacter.localScale = new Vector3(13.5f, 13.5f, 13.5f);
		currentCharacter.localPosition = new Vector3(0f, -0.35f, 0f);

		//Associa o controlador de animação ao modelo
		animator = currentCharacter.GetComponent<Animator>();
		animator.runtimeAnimatorController = animatorController[chosenChar];
	}

	private void Start()
	{
		if(Game.chosenChar == 15)
		{
			GetComponent<AudioSource>().clip = jumpAudio[0];
		}
		// Cached once; Jump only schedules dust when this is 1.
		levelTheme = Level.manager.levelTheme;
	}

	private void Update()
	{
		//Força o player a continuar em seu movimento óbvio
		rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y, runSpeed);

		//PC Keys  
		if(Input.GetKeyDown(KeyCode.A))
		{
			MoveLeft();
		}
		else if(Input.GetKeyDown(KeyCode.D))
		{
			MoveRight();
		}

		// The joystick buttons fire on every held frame and W only on the press, but Jump's height
		// check ignores repeats while airborne.
		if(Input.GetKey(KeyCode.Joystick1Button0) || Input.GetKey(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.W))
		{
			Jump();
		}


        //Controles
		if(controlScheme == 0)
		{
            //todos controlam (original)
			for(int i = Input.touchCount, j = 0; j < i; j++)
			{
				Touch touch = Input.GetTouch(j);
				Vector2 deltaPos = touch.deltaPosition;
				Vector2 pos = touch.position;

                //Deslize horizontal muda de lane
				if(Input.GetTouch(j).phase == TouchPhase.Moved &&
					 Mathf.Abs(deltaPos.x) > deltaPos.y &&
					 pos.y < (Screen.height / 1.25f)
					)
				{
					// Sensitivity is a per-frame pixel threshold: a dx of -6 moves left, while a
					// dx of 3 does nothing.
					if(deltaPos.x < -sensitivity)
					{
						MoveLeft();
					}
					else if(deltaPos.x > sensitivity)
					{
						MoveRight();
					}
				}
				// An upward swipe is dy > |dx|, with no phase check.
				if(deltaPos.y > Mathf.Abs(deltaPos.x) &&
					 pos.y < (Screen.height / 1.25f)
					)
				{
					Jump();
				}
			}
		}
		else
		{
            //Divisão direita e esquerda da tela (não utilizado)
			for(int i = Input.touchCount, j = 0; j < i; j++)
			{
				Touch touch = Input.GetTouch(j);
				Vector2 deltaPos = touch.deltaPosition;
				Vector2 pos = touch.position;

				// Screen.width / 3 is integer division: a width of 1000 gives 333 * 2 = 666, so
				// swipes only count in the left two-thirds.
				if(Input.GetTouch(j).phase == TouchPhase.Moved &&
					 Mathf.Abs(deltaPos.x) > deltaPos.y &&
					 pos.y < (Screen.height / 1.25f) &&
					 pos.x < (Screen.width / 3 * 2)
					)
				{
					if(deltaPos.x < -sensitivity)
					{
						MoveLeft();
					}
					else if(deltaPos.x > sensitivity)
					{
						MoveRight();
					}
				}
				// Any touch in the right third jumps, including a held one, which retries every
				// frame.
				if(pos.y < (Screen.height / 1.25f) &&
					 pos.x > (Screen.width / 3 * 2))
				{
					Jump();
				}
			}
		}
        //Força o personagem a estar em um dos 3 lanes, permitindo que ele mude de um para outro milimetricamente
		transform.position = Vector3.Lerp(transform.position, new Vector3(lane, transform.position.y, transform.position.z), changeSpeed * Time.deltaTime);
	}



	/// <summary>
	/// Seconds count down in whole steps: 2.5 gives three waits (1.5, 0.5, -0.5), so the effect
	/// lasts about three seconds.
	/// </summary>
	private IEnumerator Giant(float seconds)
	{
        //Invulnerabilidade durante o gigantismo
		StartCoroutine("StartAutoPilot", seconds);

		currentCharacter.localPosition = new Vector3(0f, -2.0f, 0f);
		currentCharacter.localScale = new Vector3(20.0f, 20.0f, 20.0f);
		GetComponent<CapsuleCollider>().radius = 2.5f;

		while(seconds > 0)
		{
			seconds -= 1;
			yield return new WaitForSeconds(1f);
		}
		// After the loop this condition always holds, so the model and collider are always
		// restored.
		if(seconds <= 0f)
		{
            //Restaura o tamanho original
			currentCharacter.localPosition = new Vector3(0f, -0.35f, 0f);
			currentCharacter.localScale = new Vector3(13.5f, 13.5f, 13.5f);
			GetComponent<CapsuleCollider>().radius = 0.5f;
		}
	}

	private void ChangeAnimation(int state)
	{
        //Altera o estado de animação
		animator.SetInteger("animation", state);
	}

	/// <summary>
	/// From lane -2 nothing changes, but the 0.15 s lock still applies, so a swipe spanning several
	/// frames moves at most one lane.
	/// </summary>
	public void MoveLeft()
	{
		if(canMove && Game.manager.started)
		{
			if(lane == 0)
			{
				lane = -2;
			}
			else if(lane == 2)
			{
				lane = 0;
			}
			canMove = false;
			Invoke("CanMove", 0.15f);
		}
	}

	public void MoveRight()
	{
		if(canMove && Game.manager.started)
		{
			if(lane == 0)
			{
				lane = 2;
			}
			else if(lane == -2)
			{
				lane = 0;
			}

			canMove = false;
			Invoke("CanMove", 0.15f);
		}
	}

	private void CanMove()
	{
		canMove = true;
	}

	/// <summary>
	/// Only counts as grounded below y = 0.2; calls made in the air are ignored.
	/// </summary>
	public void Jump()
	{
		if(transform.position.y < 0.2f)
		{
			if(Game.chosenChar == 15)
			{
				//Utiliza o sfx de pulo próprio do personagem
				GetComponent<AudioSource>().clip = jumpAudio[0];
			}

			audio.Play();

			// jumpCount only changes for character 19, so the jump and altJump triggers alternate
			// on each of its jumps.
			if(Game.chosenChar != 19)
			{
				//Animação padrão
				animator.SetTrigger("jump");
			}
			else
			{
                //O personagem 19 alterna entre duas animações de pulo
				if(jumpCount == 0)
				{
					animator.SetTrigger("jump");
					jumpCount = 1;
				}
				else if(jumpCount == 1)
				{
					animator.SetTrigger("altJump");
					jumpCount = 0;
				}
			}

			//Partículas de fumeça ao pular
			if(levelTheme == 1)
			{
				// Dust checks the height again after 0.8 s, so it only plays if the player has
				// landed by then.
				Invoke("Dust", 0.8f);
			}
			//Physic boing
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, jumpSpeed, rigidbody.velocity.z);
		}
	}

	private void Dust()
	{
		if(transform.position.y < 0.2f)
		{
			dust.position = new Vector3(transform.position.x, 0.1f, transform.position.z + 1.0f);
			dust.particleSystem.Play();
		}
	}

	public void GetUp()
	{
		isDead = false;
		rigidbody.isKinematic = false;

		Audio.manager.PlaySteps(true);
		Timer.manager.multiplier = 1;
		StartCoroutine(Timer.manager.TimeCounter());
		Timer.manager.enabled = true;
		Level.manager.enabled = true;
		controller.enabled = true;
		Game.manager.pauseButton.SetActive(true);

		// A life is only spent while the balance is positive.
		if(Life.balance > 0)
		{
			Life.manager.ChangeLife(-1);
		}

		Audio.manager.PlayTheme(true, 0f);

		//Recuperação de fôlego caso já esteja muito gasto
		if(Energy.size.y < 0.75f)
		{
			Energy.manager.RecoverEnergy(0.75f);
		}

		//Zera a velocidade ao levantar
		rigidbody.velocity = Vector3.zero;
		// The player is dropped from y = 4.5 with zero velocity and gets one second of
		// invulnerability.
		transform.position = new Vector3(controller.transform.position.x, 4.5f, controller.transform.position.z);
		animator.SetTrigger("jump");
		StartCoroutine(StartAutoPilot());
	}

	/// <summary>
	/// God is cleared when any running instance ends, so an overlapping GetUp can end Giant's
	/// protection early.
	/// </summary>
	public IEnumerator StartAutoPilot(float seconds = 1.0f)
	{
		while(seconds > 0)
		{
			seconds -= 1;
			god = true;
            //Ativa o primeiro filho durante a invulnerabilidade
			transform.GetChild(0).gameObject.SetActive(true);
			yield return new WaitForSeconds(1f);
		}
		if(seconds <= 0f)
		{
            //Encerra a invulnerabilidade
			god = false;
			transform.GetChild(0).gameObject.SetActive(false);
		}
	}
}
