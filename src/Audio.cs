/*
 * Holds the game's sound sources behind a static manager and plays or stops each one. The theme
 * plays only while the saved music setting allows it.
 */
using UnityEngine;

public class Audio : MonoBehaviour {

	public static Audio manager;
	public bool canPlayTheme = true;
	public AudioSource theme, steps, deathAudio, pewDeath, gameOver, moedas, flyKick, scream, zombie, water, flash, levelUp;
	public AudioClip death, waterSplash;

	void Awake(){
		manager = GetComponent<Audio>();
		// A saved "music" of 1 mutes the theme for this scene. Any other value, and an unset key
		// read as 0, leaves it on.
		if(PlayerPrefs.GetInt("music") == 1){
			canPlayTheme = false;
		}
	}

	public void PlayTheme(bool play, float time = 0){
		// When muted, PlayTheme(true) also stops the theme instead of playing it.
		if(play && canPlayTheme){
			theme.time = time;
			theme.Play();
		}
		else{
			theme.Stop();
		}
	}

	public void PlaySteps(bool play){
		if(play){
			steps.loop = true;
			steps.Play();
		}
		else{
			steps.Stop();
		}
	}

	public void PlayDeath(){
		deathAudio.Play();
	}

	public void PewDeath(){
		pewDeath.Play();
	}

	public void PlayGameOver(){
		gameOver.Play();
	}

	public void PlayMoedas(){
		moedas.Play();
	}

	public void PlayFlyKick(){
		flyKick.Play();
	}

	public void PlayScream(){
		scream.Play();
	}

	public void PlayZombie(){
		zombie.Play();
	}

	public void PlayWater(){
		water.Play();
	}

	public void PlayFlash(){
		flash.Play();
	}

	public void PlayLevelUp(){
		levelUp.Play();
	}
}
