/*
 * Per-character data that CharacterSelector reads when a character is focused.
 */
using UnityEngine;

public class CharDetails : MonoBehaviour {

	public int number;
	public string charName = "Runner";
	public string description = "";
	public string price = "0,99";
}
