using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Timer : MonoBehaviour {

	public static Timer manager;
	public static float secondsCount;
	public int multiplier = 1;
	private Text timerDisplay;

	void Awake(){
		manager = GetComponent<Timer>();
		timerDisplay = GetComponent<Text>();
		// Each scene load is a new run.
		secondsCount = 0;
	}

	/// <summary>
	/// Counts while multiplier is above 0. Death and pause set it to 0, which ends this counter
	/// before the next one starts, so no time is counted twice.
	/// </summary>
	public IEnumerator TimeCounter(){
		while(multiplier > 0){
			secondsCount += Time.deltaTime * multiplier;
			timerDisplay.text = string.Format("{0:0}:{1:00}", Mathf.Floor(secondsCount / 60), Mathf.Floor(secondsCount % 60));
			yield return 0;
		}
	}
}
