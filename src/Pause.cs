/*
 * Pauses the run and resumes it after a three-second on-screen countdown. Pausing freezes
 * Time.timeScale, the timer multiplier, player control, audio and any Everyplay recording.
 * Resuming runs chained coroutines that each wait one real-time second while showing 3, 2 and 1,
 * and then restores everything. isPaused and isResuming stop a pause from starting during the
 * countdown and stop the countdown from starting twice.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Pause : MonoBehaviour
{
	public GameObject pausePanel;
	public Text pauseCountdown;

	bool isResuming;
	bool isPaused;
	float currentTimeScale;
	
	void OnApplicationFocus (bool pauseStatus)
	{
		if(pauseStatus)
		{
			PauseGame();
		}
	}
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			PauseButton();
		}
	}
	
	public void PauseButton()
	{
		if(!isPaused)
		{
			PauseGame();
		}
		else
		{
			CountdownToResume();
		}
	}
	
	void PauseGame()
	{
		if(!isResuming)
		{
			// Only a non-zero scale is saved, so a repeated pause cannot replace the speed to
			// restore with 0.
			if(Time.timeScale != 0)
			{
				currentTimeScale = Time.timeScale;
			}
			
			Player.controller.enabled = false;
			Audio.manager.PlaySteps(false);
			Audio.manager.PlayTheme(false);

			Time.timeScale = 0;
			Timer.manager.multiplier = 0;

			pauseCountdown.text = "II";
			pausePanel.SetActive(true);
			
			if(Everyplay.IsRecording())
			{
				Everyplay.PauseRecording();
			}
			
			isPaused = true;		
		}
	}
	
	void CountdownToResume()
	{
		if(!isResuming)
		{
			pauseCountdown.text = "3";
			isResuming = true;	
		
			StartCoroutine(CountdownTwo());
		}
	}

	IEnumerator CountdownTwo(int delay = 0)
	{
    	// Real time is used because scaled time stands still while timeScale is 0.
    	float pauseEndTime = Time.realtimeSinceStartup + 1;
    	while (Time.realtimeSinceStartup < pauseEndTime)
    	{
        	yield return 0;
    	}
		pauseCountdown.text = "2";

		StartCoroutine(CountdownThree());
	}

	IEnumerator CountdownThree(int delay = 0)
	{
    	float pauseEndTime = Time.realtimeSinceStartup + 1;
    	while (Time.realtimeSinceStartup < pauseEndTime)
    	{
        	yield return 0;
    	}

		StartCoroutine(ResumeGame());
    	pauseCountdown.text = "1";
	}
	
		
	IEnumerator ResumeGame(int delay = 0)
	{
    	float pauseEndTime = Time.realtimeSinceStartup + 1;
    	while (Time.realtimeSinceStartup < pauseEndTime)
    	{
        	yield return 0;
    	}
		
		Player.controller.enabled = true;
		Audio.manager.PlaySteps(true);
		Audio.manager.PlayTheme(true);
		
		pausePanel.SetActive(false);
		Time.timeScale = currentTimeScale;
		
		Timer.manager.multiplier = 1;
		StartCoroutine(Timer.manager.TimeCounter());

		isResuming = false;
		isPaused = false;

		if(Everyplay.IsPaused())
		{
			Everyplay.ResumeRecording();
		}

		// If the saved scale was 0, falls back to 1.08 after 80 timer seconds, or to 1.04
		// otherwise.
		if(Time.timeScale == 0)
		{
			print("bugou");
			if(Timer.secondsCount > 80)
			{
				Time.timeScale = 1.08f;
			}
			else
			{
				Time.timeScale = 1.04f;
			}
		}
	}
}
