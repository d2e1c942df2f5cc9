using UnityEngine;

/// <summary>
/// Switches the camera mode when an object tagged MiddleWheel enters this trigger. It either fixes
/// the camera at this trigger's offsets and tilt, or returns it to player following with the 8-unit
/// limit released.
/// </summary>
public class CameraTrigger : MonoBehaviour {

	public bool followPlayer;
	public float xOffset;
	public float yOffset;
	public float xRotation;

	private CameraFollow cameraFollowApp;

	// Use this for initialization
	void Start () {
		cameraFollowApp = GameObject.Find ("CameraHolder").GetComponent<CameraFollow>();
	}

	void OnTriggerEnter(Collider other){
		if (other.CompareTag ("MiddleWheel")) {
			if(followPlayer == false) {
				cameraFollowApp.cameraStatic = true;
				cameraFollowApp.cameraXOffset = xOffset;
				cameraFollowApp.cameraYOffset = yOffset;
				// Cleared so that the next CameraFollow.Update captures the current offset and
				// starts the tweens.
				cameraFollowApp.tweenActivated = false;
				cameraFollowApp.cameraXRotation = xRotation;
			}
			else {
				cameraFollowApp.cameraStatic = false;
				cameraFollowApp.cameraLimitLocked = false;
			}
		}
	}
}
