/*
 * Resolves what happens when the player touches something, based on the other object's layer:
 * collisions handle animals and NPCs, while triggers handle pickups, level segments, flashes and
 * hazards. Death sets Game.death and the death sound, then calls Game.manager.Dead, and the
 * player's god flag skips every death path. Pickups and most hazards count only once
 * Game.manager.started is true, and character 10 earns extra coins on several pickups.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class PlayerCollider : MonoBehaviour {
	
	/// <summary>
	/// style selects the fall animation in Game.Dead; water swaps in the splash clip and may show a
	/// splash effect.
	/// </summary>
	void Death(int style, bool water = false){
		if(water){
			WaterSplash();
			Audio.manager.deathAudio.clip = Audio.manager.waterSplash;
		}
		else{
			Audio.manager.deathAudio.clip = Audio.manager.death;
		}
		Audio.manager.PlayDeath();
		Game.death = style;
		Game.manager.Dead();
	}

	void WaterSplash(){
		Transform splash = Game.manager.waterSplash[0];
		// The splash appears only when the player is below 0.2 height, placed at water level one
		// unit ahead.
		if(transform.position.y < 0.2f){
			splash.position = new Vector3(transform.position.x, 0, transform.position.z + 1);
			splash.particleSystem.Play();
		}
	}

	void GetKinematic(){
		rigidbody.isKinematic = true;
	}

	void OnCollisionEnter(Collision other){
		GameObject obj = other.gameObject;
		int layer = obj.layer;
		// Animals on layer 18 kill the player and are then flattened and stopped.
		if(layer == 18 && !Player.controller.god){
			Death(0);
			obj.GetComponent<Animator>().enabled = false;
			obj.transform.localScale = new Vector3(1.5f, 0.1f, 1.5f);
			obj.audio.Play();
			obj.GetComponent<Animal>().canJump = false;
			other.rigidbody.velocity = Vector3.zero;
		}
		if(layer == 14){
			if(!Player.controller.god){
				if(other.gameObject.tag == "waterboy"){
					WaterBoy waterBoy = obj.GetComponent<WaterBoy>();
					waterBoy.Death(0);
					waterBoy.enabled = false;
				}
				else{
					NPC npc = obj.GetComponent<NPC>();
					npc.Death(0);
					npc.enabled = false;
				}
				if(Game.chosenChar == 10){
					Audio.manager.PlayMoedas();
					Bank.manager.ChangeBalance(2);
				}
				// Characters 8 and 9, and any character with the mushroom special, survive hitting
				// an NPC; character 8 still dies when below 0.5 height without the mushroom.
				if(Game.chosenChar != 8 && Game.chosenChar != 9 && !Special.manager.mushroom){
					Death(0);
				}
				if(Game.chosenChar == 8){
					if(transform.position.y < 0.5f){
						if(!Special.manager.mushroom){
							Death(0);
						}
					}
					else{
						Audio.manager.PlayFlyKick();
						Audio.manager.PlayScream();
					}
				}
			}
			else{
				// With god on, the NPC is frozen vertically and loses its collider instead of
				// dying.
				obj.rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
				obj.collider.enabled = false;
			}
			// Character 9 recovers energy on every NPC hit, whether god is on or not.
			if(Game.chosenChar == 9){
				Audio.manager.PlayZombie();
				Audio.manager.PlayDeath();
				Audio.manager.PlayScream();
				Energy.manager.RecoverEnergy(0.35f);
			}
		}
	}

	void OnTriggerEnter(Collider other){
		GameObject obj = other.gameObject;
		int layer = obj.layer;
		if(layer == 4){
			Energy.manager.RecoverEnergy(0.3f);
			Audio.manager.PlayWater();
			if(Game.chosenChar == 10){
				Audio.manager.PlayMoedas();
				Bank.manager.ChangeBalance(2);
			}
			obj.SetActive(false);
		}
		if(layer == 11){
			Level.manager.AddToGarbage(other.transform.parent);
			Level.manager.NewLevel();
		}
		// Layer 28 flashes the screen unless the mushroom is active or character 5 is playing, and
		// this works even before the run starts.
		if(layer == 28 && !Special.manager.mushroom && Game.chosenChar != 5){
			Game.manager.flash.GetComponent<Image>().enabled = true;
			Game.manager.flash.GetComponent<Animator>().SetTrigger("flash");
			Audio.manager.PlayFlash();
		}
		if(Game.manager.started){
			if(layer == 10){
				if(Special.manager.doubleCoins){
					Bank.manager.ChangeBalance(2);
				}
				else{
					Bank.manager.ChangeBalance(1);
				}
				obj.SetActive(false);
			}
			if(!Player.controller.god){
				if(layer == 12){
					if(Special.manager.mushroom){
						other.transform.parent.collider.enabled = false;
					}
					else{
						Death(0);
					}
				}
				if(layer == 13){
					rigidbody.velocity = new Vector3(0, 0, -2.5f);
					Death(1);
				}
				if(layer == 16 || layer == 17){
					Death(0, true);
				}
			}
			if(layer == 20){
				Audio.manager.PlayLevelUp();
				Bank.manager.ChangeBalance(5);
				Energy.manager.RecoverEnergy(3);
				Level.manager.level += 1;
				if(Game.chosenChar == 10){
					Audio.manager.PlayMoedas();
					Bank.manager.ChangeBalance(10);
				}
				obj.SetActive(false);
			}
			if(layer == 21){
				Special.manager.StartSpecial(1);
				if(Game.chosenChar == 10){
					Bank.manager.ChangeBalance(2);
				}
				obj.SetActive(false);
				Level.manager.AddToGarbage(other.transform);
			}
			if(layer == 22){
				Special.manager.StartSpecial(2);
				if(Game.chosenChar == 10){
					Bank.manager.ChangeBalance(2);
				}
				obj.SetActive(false);
				Level.manager.AddToGarbage(other.transform);
			}
			if(layer == 23){
				P31Prefs.setInt("life", P31Prefs.getInt("life") + 1);
				Life.manager.ChangeLife(1);
				Audio.manager.PlayWater();
				obj.SetActive(false);
				Level.manager.AddToGarbage(other.transform);
			}
		}
	}
}
