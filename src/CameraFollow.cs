/*
 * Moves the camera holder each frame to track the player, in one of two modes chosen by
 * cameraStatic, which CameraTrigger sets. In follow mode the x target leads the player by its
 * velocity, is smoothed by SmoothDamp and is held within 8 units. In static mode the camera keeps
 * an offset from the player that DOTween eases toward cameraXOffset, cameraYOffset and
 * cameraXRotation. tweenActivated marks a pending switch: clearing it while static starts the
 * offset tweens, and the true value it leaves behind makes the follow branch restore height and
 * tilt.
 */
using UnityEngine;
using DG.Tweening; 

public class CameraFollow : MonoBehaviour {

	public float xVelocity;
	public bool cameraStatic;
	public float cameraXOffset;
	public float cameraYOffset;
	public bool tweenActivated;
	public bool cameraLimitLocked;
	public float cameraXRotation;

	private float cameraDestX;
	private float cameraDestY;
	private float playerVelX;
	private float playerPosX;
	private Transform myTransform;
	private GameControl gameApp;
	private bool previousCameraTween;
	private Transform mainCameraTransform;

	private void Awake () {
		gameApp = GameObject.Find("GameHolder").GetComponent<GameControl>();
		myTransform = GetComponent<Transform>();
		mainCameraTransform = GameObject.Find("CameraTilt").GetComponent<Transform>();
	}

	public void CameraFollowInit(){
		DOTween.Kill("CameraFollow");

		cameraDestY = 5.5f;
		cameraLimitLocked = true;
		cameraStatic = false;
		cameraXRotation = 12.0f;
		
		xVelocity = 0.0f;
		
		previousCameraTween = false;
	}

	// Update is called once per frame
	void Update () {
		if (cameraStatic == false) {	
			// Runs once after leaving static mode, because the static branch left tweenActivated
			// true.
			if(tweenActivated) {
				tweenActivated = false;
				DOTween.Kill(transform);
				DOTween.Kill("CameraFollow");
				// Seeds the SmoothDamp velocity from the player so the camera does not start from
				// rest.
				xVelocity = gameApp.playerRigidbody.velocity.x / 1.09f;

				// Speed based, so 2 is units per second, not a duration.
				DOTween.To (()=> cameraDestY, x=> cameraDestY = x, 5.5f, 2f).SetSpeedBased().SetEase(Ease.InOutQuad).SetId("CameraFollow");
				mainCameraTransform.DOLocalRotate (new Vector3 (12.0f, 0, 0), 2f).SetSpeedBased().SetEase(Ease.InOutQuad).SetId("CameraFollow");
				previousCameraTween = false;
			}

			playerVelX = gameApp.playerRigidbody.velocity.x;
			playerPosX = gameApp.playerTransform.position.x;
			// Example: a player at x = 10 moving at 5 gives a target of 10 + 5 * 1.2 = 16.
			cameraDestX = Mathf.SmoothDamp(myTransform.position.x,
				                        (playerPosX + playerVelX * 1.2f),
			                            ref xVelocity, 0.6f);

			// CameraTrigger clears this on re-entering follow mode, letting the camera lag beyond
			// 8 units until it catches up; the check below relocks it.
			if(cameraLimitLocked) {
				if (cameraDestX - playerPosX > 8.0f) {
					cameraDestX = playerPosX + 8.0f;
				}
				
				if (cameraDestX - playerPosX < -8.0f) {
					cameraDestX = playerPosX - 8.0f;
				}
			}

			if ((cameraDestX - playerPosX < 8.0f) && (cameraDestX - playerPosX > -8.0f)){
				cameraLimitLocked = true;
			}
			myTransform.position = new Vector3(cameraDestX, gameApp.playerTransform.position.y + cameraDestY, 0);
		}
		
		if (cameraStatic == true) {		
			if (tweenActivated == false){
				DOTween.Kill(transform);
				DOTween.Kill("CameraFollow");
				// previousCameraTween stays true until follow mode resets it, so the offset is
				// captured only once per entry into static mode.
				if(previousCameraTween == false) {
					previousCameraTween = true;

					playerVelX = gameApp.playerRigidbody.velocity.x;
					playerPosX = gameApp.playerTransform.position.x;
					// Stored relative to the player, so the tweens below shift an offset rather
					// than a world position.
					cameraDestX = Mathf.SmoothDamp(myTransform.position.x,
					                               (playerPosX + playerVelX * 1.2f),
					                               ref xVelocity, 0.6f) - gameApp.playerTransform.position.x;
					if (cameraDestX > 8.0f) {
						cameraDestX = 8.0f;
					}
					if (cameraDestX < -8.0f) {
						cameraDestX = -8.0f;
					}
				}
			}
			
			myTransform.position = new Vector3(gameApp.playerTransform.position.x + cameraDestX, 
			                                   gameApp.playerTransform.position.y + cameraDestY,
			                                   0);
			if(tweenActivated == false) {
				tweenActivated = true;
				// These tweens are speed based, so the rate stays the same whatever the distance.
				// The follow branch stops them through the shared id.
				DOTween.To (()=> cameraDestX, x=> cameraDestX = x, cameraXOffset, 2f).SetSpeedBased().SetEase(Ease.InOutQuad).SetId("CameraFollow");
				DOTween.To (()=> cameraDestY, x=> cameraDestY = x, cameraYOffset, 2f).SetSpeedBased().SetEase(Ease.InOutQuad).SetId("CameraFollow");
				mainCameraTransform.DOLocalRotate (new Vector3 (cameraXRotation, 0.0f, 0.0f), 2f).SetSpeedBased().SetEase(Ease.InOutQuad).SetId("CameraFollow");

				previousCameraTween = true;
			}
		}
	}
}
