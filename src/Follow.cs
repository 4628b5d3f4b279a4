// Follow the player on the chosen axes.
using UnityEngine;

/// <summary>
/// Keeps this object at a fixed offset from the player on each chosen axis, every frame.
/// </summary>
public class Follow : MonoBehaviour {

	Transform alvo;
	/// <summary>
	/// The player's position with y forced to 0; it is used only as the LookAt point.
	/// </summary>
	Vector3 alvoPos = new Vector3(0,0,0);

	public int distanceX;
	public int distanceY;
	public int distanceZ;

	public bool followX;
	public bool followY;
	public bool followZ;

	public bool lookAtXZ;

	void Start () {
		alvo = Player.controller.transform;
	}
	
	void Update () {

		alvoPos = new Vector3(alvo.position.x, 0, alvo.position.z);

		//ajusta a câmera ao tamanho da tela
		if (Game.manager.started) {
			// Once the game has started, distanceZ is overwritten each frame: -6 in LandscapeLeft,
			// -8 in any other orientation.
			if (Screen.orientation == ScreenOrientation.LandscapeLeft) {
				distanceZ = -6;
			} else {
				distanceZ = -8;
			}
		}

		if (followX) {
			transform.position = new Vector3(alvo.position.x + distanceX, transform.position.y, transform.position.z);
		}

		if (followY) {
			transform.position = new Vector3(transform.position.x, alvo.position.y + distanceY, transform.position.z);
		}

		if (followZ) {
			transform.position = new Vector3(transform.position.x, transform.position.y, alvo.position.z + distanceZ);
		}

		if (lookAtXZ) {
			// Turns only while its own z minus the player's z is under 70.
			if (transform.position.z - alvoPos.z < 70) {
				transform.LookAt(alvoPos);
			}
		}
	}
}
