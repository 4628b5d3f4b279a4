using UnityEngine;

public class NPCCollider : MonoBehaviour
{
	private NPC npc;
	private bool canJump = true;

	private void OnEnable()
	{
		// Expects this object to be a child of the NPC.
		npc = transform.parent.GetComponent<NPC>();
	}

	private void OnCollisionEnter(Collision other)
	{
		int layer = other.gameObject.layer;
		
        //Não utilizado, colisão de rigidBody para casos de objetos sem box colider
		if(layer == 8)//obstacle
		{
			npc.Death(0, false);
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		int layer = other.gameObject.layer;

        //Colisão de obstáculo
		if(layer == 8)//obstacle
		{
			npc.Death(0, false);
		}



        //Moedas
		if(layer == 10)//coin
		{
            //Desativa a moeda sem nenhum ganho para o NPC
			other.gameObject.SetActive(false);
		}



        //Colisão de rampa
		if(layer == 12)//ramp
		{
			// Ramps and layer 17 both make the runner jump instead of die.
			npc.Jump();
		}
		if(layer == 13)//rampDeath
		{
			npc.Death(1, false);
		}
		if(layer == 14)//rampFlat
		{
			npc.Death(0, false);
		}



        //Colisão com o monstro
		if(layer == 16)//monster
		{
			// The first monster hit makes the runner jump. A second hit within 0.9 s is a water
			// fall.
			RandomReaction(0, true);
		}

        //Colisão com pedra
		if(layer == 17)//bumperKill
		{
			npc.Jump();
		}
	}

	private void RandomReaction(int deathStyle, bool water = false)
	{
		// Pula e, com chance de 2 em 3, desvia para o lane central;
		// uma nova colisão antes de 0.9s causa a morte
		int randomReaction = Random.Range(0, 3);
		if(canJump)
		{
			npc.Jump();
			// Range(0, 3) gives 0 to 2, so the dodge happens for 1 or 2, but only in a started run
			// outside the tutorial.
			if(randomReaction > 0 && Game.manager.started && Level.manager.tutorial == 0)
			{
				npc.Dodge();
			}
		}
		else
		{
			npc.Death(deathStyle, water);
		}

		// Cleared even after a death. It is re-enabled 0.9 s later.
		canJump = false;
		Invoke("CanJump", 0.9f);
	}

	private void CanJump()
	{
        //Libera uma nova reação
		canJump = true;
	}
}
