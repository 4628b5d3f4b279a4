using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Rival runner. It runs forward at 7.5, eases toward its lane x, and wears a model not recently
/// used and not the player's.
/// </summary>
public class NPC : MonoBehaviour
{
	private Animator animator;
	private float lane;
	/// <summary>
	/// This list is static and shared by every NPC, so rivals do not repeat a model until it is
	/// cleared.
	/// </summary>
	public static List<int> npcList = new List<int>();
	private int charNumber;
	private int jumpCount = 0;

	private float runSpeed = 7.5f;
	private float changeSpeed = 5f;
	private float jumpSpeed = 8f;

    //Anota os corredores disponíveis
	private Transform[] character = new Transform[31];
    //Associa as animações aos modelos
    private RuntimeAnimatorController[] animatorController = new RuntimeAnimatorController[31];

	/// <summary>
	/// Needs Player.controller to be set already. These are the same array references, not copies.
	/// </summary>
	private void Awake()
	{
        //Reaproveita os modelos e animações do Player para reduzir o numero de referências necessárias no objeto.
		character = Player.controller.character;
		animatorController = Player.controller.animatorController;
	}

	private void OnEnable()
	{
        //Ajusta colisores e físicas
		GetComponent<CapsuleCollider>().height = 3.0f;
		GetComponent<CapsuleCollider>().center = new Vector3(0f, 1.4f, 0f);
		rigidbody.collider.enabled = true;

        //Remove o modelo utilizado na ativação anterior.
		if(transform.childCount > 1)
		{
			// Child 0 is kept, and child 1 is the model from the last activation. Destroy is
			// deferred to the end of the frame.
			Destroy(transform.GetChild(1).gameObject);
		}

        //Escolhe um corredor aleatório
		charNumber = Random.Range(0, character.Length);
        //Reinicia a lista quando quase todos os corredores já foram utilizados
		if(npcList.Count >= character.Length - 1)
		{
			// The player's model is never added, so the list holds at most Length - 1 entries.
			// With 31 models it is cleared at 30, otherwise the retry loop below could never end.
			npcList.Clear();
		}
        //Sorteia outros modelos até que seja obtido um corredor que não esteja na lista nem seja o do jogador (Impede corredores repetidos)
		while(npcList.Contains(charNumber) || charNumber == Game.chosenChar)
		{
			// Rerolls until a free model turns up. This needs at least two models.
			charNumber = Random.Range(0, character.Length);
		}
        // Adiciona o personagem à lista
		if(!npcList.Contains(charNumber))
		{
            //previne duplicata
			npcList.Add(charNumber);
		}

        //Instancia o modelo 3D e associa suas animações.
		Transform current = Instantiate(character[charNumber]) as Transform;
		// The parent is set before the local position and scale, so both are relative to the
		// runner.
		current.parent = transform;
		//Localiza o modelo de forma padrão
		current.localPosition = new Vector3(0f, -0.35f, 0f);
		//Atribui uma escala  uniforme a todos os modelos
		current.localScale = new Vector3(13.5f, 13.5f, 13.5f);

        //Associa o controlador de animação ao modelo
		animator = current.GetComponent<Animator>();
		// Each new model gets its own Animator, so the reference is refreshed on every activation.
		animator.runtimeAnimatorController = animatorController[charNumber];
		// Each activation takes its lane from where Level placed it.
		lane = transform.position.x;
	}

	private void Update()
	{
        //Simula o movimento de corrida
		rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y, runSpeed);
        //Força os personagens a permanecerem em um lane determinado durante o seu movimento.
		transform.position = Vector3.Lerp(transform.position, new Vector3(lane, transform.position.y, transform.position.z), changeSpeed * Time.deltaTime);
	}

    //Desvia para o lane central
	public void Dodge()
	{
		lane = 0f;
	}

    //Solicita a animção de pulo baseado nos componentes do animator
	public void Jump()
	{
        //O corredor 19 alterna entre duas animações de pulo
		if(charNumber != 19)
		{
            //pulo padrão
			animator.SetTrigger("jump");
		}
		else if(jumpCount == 0)
		{
			animator.SetTrigger("jump");
			// jumpCount matters only for model 19, where it alternates 0, 1, 0.
			jumpCount = 1;
		}
		else if(jumpCount == 1)
		{
			animator.SetTrigger("altJump");
			jumpCount = 0;
		}

		// There is no ground check here, so every call sets the upward speed to 8.
		rigidbody.velocity = new Vector3(rigidbody.velocity.x, jumpSpeed, rigidbody.velocity.z);
	}

	public void Death(int deathStyle, bool water = false)
	{
        //Duas animações de queda
		if(deathStyle == 0)
		{
			// deathStyle 0 plays "fall". Any other value plays "fallBack".
			animator.SetTrigger("fall");
		}
		else
		{
			animator.SetTrigger("fallBack");
		}

        //Congela a posição e desativa o colisor quando a queda não é na água
		if(!water)
		{
			// On water the position stays free and the collider stays on.
			rigidbody.constraints = RigidbodyConstraints.FreezePosition;
			collider.enabled = false;
		}

        //Ajusta o colisor para que fique horizontalizado
		GetComponent<CapsuleCollider>().height = 0f;
		GetComponent<CapsuleCollider>().center = new Vector3(0f, 0f, 0f);

		// Disabling this stops Update, so forward speed and the lane pull are no longer applied.
		GetComponent<NPC>().enabled = false;

		if(water)
		{
            //O som só tocará se o personagem estiver próximo do jogador
			float distance = Mathf.Abs(Player.controller.transform.position.z - transform.position.z);
			// The sound plays only within 60 units of the player along z.
			if(distance < 60f)
			{
				audio.Play();
			}
			WaterSplash();
		}
	}

	private void WaterSplash()
	{
		// Always uses waterSplash[1]. One shared system is moved, so a new splash replaces the
		// previous one.
		Transform current = Game.manager.waterSplash[1];
		current.position = new Vector3(transform.position.x, 0f, transform.position.z + 1f);
		current.particleSystem.Play();
	}

    //Desativa o corredor
	private void CheckDeath()
	{
		gameObject.SetActive(false);
	}
}
