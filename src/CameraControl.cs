/*
 * Static helpers that place and tween the camera rig. Awake caches the scene objects in static
 * fields. CameraInit must then run before the other calls, because it resets the tilt and, for
 * intro types 0 and 1, finds the teleport exit. IntroZoom drops the rig from above the drop ship,
 * and CameraTeleportOut pans it toward the exit.
 */
using UnityEngine;
using DG.Tweening;

public class CameraControl : MonoBehaviour {

	static CameraFollow cameraFollowApp;
	static Transform teleportPos;
	static Transform myTransform;
	static Transform mainCameraTransform;
	static GameControl gameApp;
	static Vector3 dropShipPos;
	static Camera mainCamera;
	static float z;
	
	private void Awake () {
		cameraFollowApp = GameObject.Find("CameraHolder").GetComponent<CameraFollow>();
		myTransform = GameObject.Find("CameraHolder").transform;
		mainCameraTransform = GameObject.Find("CameraTilt").transform;
		gameApp = GameObject.Find("GameHolder").GetComponent<GameControl>();
		mainCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
	}

	public static void CameraInit(){
		// Pulls the camera back on narrower screens. For an aspect of 1.33333, z = (0.44444 /
		// 0.44444) * 8 = 8, giving a local z of -28. For an aspect of 1.77777, z is 0.
		z = 1.77777f - mainCamera.aspect;
		z = (z / 0.44444f) * 8.0f;
		mainCameraTransform.localPosition = new Vector3(0, 4.8f, -20.0f - z);
		mainCameraTransform.eulerAngles = new Vector3(12.25f, 0.0f, 0.0f);
		cameraFollowApp.tweenActivated = false;

		// teleportPos stays unset for other intro types, so CameraTeleportOut needs introType 0 or
		// 1.
		if(gameApp.introType == 0 || gameApp.introType == 1){
			teleportPos = GameObject.Find("TeleportExit").transform;
		}
	}

	public static void IntroZoom(){
		dropShipPos = DropShipControl.originalPosition;
		myTransform.position = new Vector3(dropShipPos.x + 4.8f, dropShipPos.y + 19.45f, -20.0f);
		myTransform.DOMove(new Vector3(dropShipPos.x + 4.8f, dropShipPos.y + 7.39f, 0.0f), 6.0f).SetEase(Ease.OutQuad);
	}

	public static void CameraTeleportOut(){
		// Disabled so that CameraFollow.Update does not overwrite the tweened position each frame.
		cameraFollowApp.enabled = false;
		myTransform.DOMove(new Vector3(teleportPos.position.x + 6.0f, myTransform.position.y, myTransform.position.z), 1.5f).SetEase(Ease.OutQuad);
	}
}
