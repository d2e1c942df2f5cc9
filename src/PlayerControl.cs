using UnityEngine;
using DG.Tweening;
using MadLevelManager;

/// <summary>
/// Drives the player vehicle from ButtonControl states. Input acts only while gameApp.gameState is
/// 3. This script sets 4 on destruction and 5 when the dropship takes over.
/// </summary>
public class PlayerControl : MonoBehaviour
{
	public Rigidbody playerRigidBody;
	public bool rearWheelTouchingGround = false;
	public bool frontWheelTouchingGround = false;
	public bool middleWheelTouchingGround = false;
	public bool middleTouchingPlatform = false;
	public bool jumpWheelTouchingGround = false;
	private CacheControl cacheApp;
	private GameControl gameApp;
	private PlayerTeleportControl teleportApp;
	private Transform shot1Offset;
	private Transform shot2Offset;
	private GameObject playerShadow;
	private GameObject playerColliderExtra;
	private GameObject playerTeleport;
	private GameObject playerShield;
	private int playerForward;
	private bool jumpButtonLatch = false;
	private bool fireButtonLatch = false;
	private float jumpDelayTime = 0;
	private float shotTimer = 0f;
	private float rot;
	private Rigidbody[] playerRigids;
	private Collider[] playerColliders;
	private Renderer[] playerRenderers;
	public bool godMode = false;
	public bool turboActive = false;
	private float topSpeed = 14f;
	private Transform myTransform;
	private bool shotPower = false;
	public GameObject connectedPlatform;
	private PlayerControl playerApp;
	private WheelReverseRotate[] wheelRotateApps;
	private Renderer playerShieldRenderer;
	private int i;
	private CameraFollow cameraFollowApp;
	
	void Awake ()
	{
		playerShadow = GameObject.Find("PlayerShadow");
		playerRigidBody = GetComponent<Rigidbody>();
		cacheApp = GameObject.Find("CacheHolder").GetComponent<CacheControl>();
		shot1Offset = GameObject.Find("Shot1Offset").GetComponent<Transform>();
		shot2Offset = GameObject.Find ("Shot2Offset").GetComponent<Transform>();
		gameApp = GameObject.Find("GameHolder").GetComponent<GameControl>();
		playerColliderExtra = GameObject.Find("PlayerColliderExtra");
		playerTeleport = GameObject.Find("PlayerTeleport");
		teleportApp = playerTeleport.GetComponent<PlayerTeleportControl>();
		myTransform = GetComponent<Transform>();
		playerRigids = transform.parent.gameObject.GetComponentsInChildren<Rigidbody>();
		playerColliders = transform.parent.gameObject.GetComponentsInChildren<Collider>();
		playerRenderers = GetComponentsInChildren<Renderer>();
		playerShield = GameObject.Find("PlayerShield");
		topSpeed = 14f;
		playerApp = GetComponent<PlayerControl>();
		wheelRotateApps = GetComponentsInChildren<WheelReverseRotate>();
		playerShieldRenderer = GameObject.Find("PlayerShield").GetComponent<Renderer>();
		cameraFollowApp = GameObject.Find("CameraHolder").GetComponent<CameraFollow>();
		godMode = false;

	}
	
	/// <summary>
	/// Leaves the player inactive, so PlayerActivate must run before it moves again. Turbo and shot
	/// power are cleared here and the shield is hidden.
	/// </summary>
	public void PlayerInit() //Reinitializes the player.
	{
		gameObject.SetActive(false);
		fireButtonLatch = false;
		rearWheelTouchingGround = false;
		frontWheelTouchingGround = false;
		middleWheelTouchingGround = false;
		jumpWheelTouchingGround = false;
		playerForward = 0;
		shotTimer = 0f;
		topSpeed = 14f;
		turboActive = false;
		shotPower = false;
		playerColliderExtra.SetActive(false);
		playerTeleport.SetActive(false);
		gameObject.SetActive(false);
		playerShield.SetActive(false);
		rigidbody.velocity = Vector3.zero;
	}
	
	public void PlayerActivate() //Reenables the player after init
	{
		playerColliderExtra.SetActive(true);
		playerTeleport.SetActive(false);
		playerShadow.SetActive(true);
		gameObject.SetActive(true);
		// An explicit centre of mass fixes it at the body origin instead of the point Unity
		// derives from the colliders.
		rigidbody.centerOfMass = new Vector3(0f,0f,0f);
	}
	
	void FixedUpdate() //Physics loop
	{
		if(gameApp.gameState == GameState.STAGE) {
			// The shot cooldown counts only while the player has control, so it pauses in every
			// other state.
			shotTimer += Time.deltaTime;
			// Ends as -1, 0 or 1. Holding both buttons cancels out to 0.
			playerForward = 0;
			
			//Check to see if left or right arrow is being pressed down, and change the playerForward variable accordingly.
			if(ButtonControl.leftButtonState) {
				playerForward--;
			}
			if(ButtonControl.rightButtonState) {
				playerForward++;
			}
			
			// Maps Euler z from 0..360 into -180..180, so 350 becomes -10 and the tilt limits
			// below work in both directions.
			rot = myTransform.rotation.eulerAngles.z;
			if (rot > 180f) {
				rot = -(360f - rot);
			}
			
			//Prevents the player from steering too far past 65 degrees, thus losing control.
			if(rot > 65f) {
				myTransform.rotation = Quaternion.Euler(0f,0f,65f);
				playerRigidBody.angularVelocity = new Vector3(0f, 0f, 0f);
				playerRigidBody.AddForce(new Vector3(-5f, 0f, 0f));
			}
			if(rot < -65f) {
				myTransform.rotation = Quaternion.Euler(0f,0f,-65f);
				playerRigidBody.angularVelocity = new Vector3(0f, 0f, 0f);
				playerRigidBody.AddForce(new Vector3(5f, 0f, 0f));
			}
			
			//Delays between jumps. (Prevents player from jumping over and over every frame the button is held, instead they must release the button and press it again.)
			jumpDelayTime += Time.deltaTime;
			
			//Begin player controls.
			if(rot <= 62f && rot >= -62f) { //Don't allow the player to move if their heading is outside these bounds.
				if(middleWheelTouchingGround || (rearWheelTouchingGround && frontWheelTouchingGround)) { //Player must be flat on the ground to control their movement.
					
					//Player Jumping
					if(ButtonControl.jumpButtonState &&  !jumpButtonLatch  && jumpDelayTime > 0.3f) { //Make sure the player can jump before adding force.
						// && binds before ||: both end wheels or the jump wheel must be down. This
						// is stricter than the check above, which also accepts the middle wheel
						// alone.
						if(frontWheelTouchingGround && rearWheelTouchingGround || jumpWheelTouchingGround) {
							SoundControl.Play(1);
							playerRigidBody.angularVelocity = new Vector3(0f, 0f, 0f);
							if(rot > 0f) {			//Make the player jump higher depending on what they are doing with left and right controls (something I made up that feels right).
								// Jump force grows with tilt either way as 800 + 2*|rot|, so 30
								// degrees gives 860.
								playerRigidBody.AddForce(0f, 800f + (rot * 2f), 0f);
							}
							else {
								playerRigidBody.AddForce(0f, 800f - (rot * 2f), 0f);
							}
							if(playerRigidBody.velocity.y < 0f) { //A jump takes higher priority than falling, so change their velocity to match the jump and not the falling.
								// Adds 30 times the fall speed, so falling at 4 adds 120 and a
								// jump from a downward motion still lifts.
								playerRigidBody.AddForce(0f, 30f * -playerRigidBody.velocity.y, 0f);
							}
							jumpDelayTime = 0f; //Reset the jump delay
							// Torque of -4 per degree pushes against the current tilt.
							playerRigidBody.AddTorque(0f, 0f, rot * -4f); //Add some spin in a direction that tries to fix the player's bad jump.
							// Only releasing the button clears this latch, so holding jump never
							// repeats it.
							jumpButtonLatch = true;
						}
					}
					if(!ButtonControl.jumpButtonState){
						jumpButtonLatch = false;
					}
					
					//Moving around when touching floor
					if(jumpDelayTime > 0.1f) { //Can't move immediately after a jump, or the extra velocity never goes away
						if(frontWheelTouchingGround || rearWheelTouchingGround || middleWheelTouchingGround) { //Player must be touching the ground to be able to move left and right
							//Moving left and right based on speed
							if(playerRigidBody.velocity.magnitude < topSpeed) { //Player is below the speed limit
								if(playerForward == 1 || playerForward == -1) { //Move the player only if they are trying to move left or right.
									// Force is applied 0.4 above the origin, so driving also tips
									// the vehicle.
									playerRigidBody.AddForceAtPosition(myTransform.right * playerForward * 60, new Vector3(myTransform.position.x, myTransform.position.y + 0.4f, myTransform.position.z)); //Add forward momentum
								}
							}
							else { //These two statements apply breaking when the player is speeding, and allows the player to change direction when they are speeding the other way.
								if(playerRigidBody.velocity.x >= 0f && playerForward == -1) { //Turn back player doing a wheelie when traveling really fast.
									playerRigidBody.AddForceAtPosition(myTransform.right * playerForward * 60, new Vector3(myTransform.position.x, myTransform.position.y + 0.4f, myTransform.position.z)); //Add forward momentum
								}
								if(playerRigidBody.velocity.x < 0f && playerForward == 1) {
									playerRigidBody.AddForceAtPosition(myTransform.right * playerForward * 60, new Vector3(myTransform.position.x, myTransform.position.y + 0.4f, myTransform.position.z)); //Add forward momentum
								}
							}
						}
					}
				}
			}
			//Shooting
			if(ButtonControl.fireButtonState && !fireButtonLatch && shotTimer > 0.5f) {
				fireButtonLatch = true;
				shotTimer = 0f;
				SoundControl.Play(0);
				cacheApp.SpawnPlayerShot1(shot1Offset.position, 0);
				
				// Shot power adds a shot1 at 12 degrees and shot2s at +15 and -15 alongside the
				// straight ones.
				if(shotPower) {
					cacheApp.SpawnPlayerShot1(shot1Offset.position, 12);
				}
				cacheApp.SpawnPlayerShot2(shot2Offset.position, 0);
				
				if(shotPower) {
					cacheApp.SpawnPlayerShot2(shot2Offset.position, 15);
					cacheApp.SpawnPlayerShot2(shot2Offset.position, -15);
				}
			}
			if(!ButtonControl.fireButtonState) {
				fireButtonLatch = false;
			}
			
		} //End Gamestate 3 (player has control)
	}
	//End player movement
	
	public void TurboPowerActivate() //Amplifies the players speed
	{
		// Raises the cap from 14 to 26. Only PlayerInit lowers it again.
		turboActive = true;
		topSpeed = 26f;
		MaterialControl.RimFlash();
	}
	public void ShotPowerActivate() //Adds an extra shot
	{	
		shotPower = true;
		MaterialControl.GunFlash();
	}
	
	public void ShieldPowerActivate() //Activates the player shield
	{
		playerShield.SetActive(true);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Teleport")) //Teleport ends the level
		{
			
			SoundControl.StopSong();
			SoundControl.Stop(13);
			playerTeleport.SetActive(true);
			PlayerDisable();
			CameraControl.CameraTeleportOut(); //Telescope out from level
			teleportApp.TeleportOut();
			gameApp.LevelComplete();
		}
		
		if(other.CompareTag("DropshipTrigger")) //Activates the dropship to fly towards the finish line before the player reaches it
		{
			SoundControl.StopSong();
			SoundControl.Play(14);
			// The song stops and sound 14 plays even outside state 3. Only the takeover waits for
			// state 3, and setting 5 makes it run once.
			if(gameApp.gameState == GameState.STAGE)
			{
				SoundControl.Stop(13);
				gameApp.gameState = 5;
				PlayerDisable();
				playerTeleport.transform.position = myTransform.position;
				playerTeleport.transform.rotation = transform.rotation;
				playerTeleport.SetActive(true);
				// The beam reaches 10.77 left and 2.03 above the dropship in 0.2 s, then slides to
				// 3.77 left over 0.6 s and hides. The ship position is read once here, so later
				// ship motion is not followed.
				playerTeleport.transform.DOMove(new Vector3(DropShipControl.myTransform.position.x - 10.77f, DropShipControl.myTransform.position.y + 2.03f, 0), 0.2f).SetEase(Ease.OutQuad);
				playerTeleport.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.2f, RotateMode.Fast).SetEase(Ease.OutQuad);
				playerTeleport.transform.DOMove(new Vector3(DropShipControl.myTransform.position.x - 3.77f, DropShipControl.myTransform.position.y + 2.03f, 0f), 0.6f).SetEase(Ease.Linear).SetDelay(0.2f).OnComplete(DisablePlayerTeleport);
				DropShipControl.FlyAway();
			}
		}
		
		if(other.CompareTag("Destructive")) //Destroys the player if run into something bad.
		{
			// State 4 means already destroyed, so destruction runs once.
			if(!godMode && gameApp.gameState != 4) {
				PlayerDestruction();
			}
		}
	}
	
	private void DisablePlayerTeleport()
	{
		playerTeleport.SetActive(false);
	}	
	
	void OnCollisionEnter(Collision other) //Sometimes when the player is in some odd movement they will collide with destructive objects, so handle it with a collision statement
	{
		// Same guard as the trigger path, so a contact and a trigger in one step still destroy
		// only once.
		if(other.transform.CompareTag("EnemyShot") || other.transform.CompareTag("GroundEnemy") || other.transform.CompareTag("Destructive")) {
			if(!godMode && gameApp.gameState != 4) {
				PlayerDestruction();
			}
		}
	}
	
	/// <summary>
	/// State 4 is set before anything else so further contacts are ignored. The logged frame rate
	/// is frameCount/frameTime cut to an int, so 1800 frames over 30 s logs 30.
	/// </summary>
	public void PlayerDestruction() //Blows up the player
	{
		if(gameApp.keyboardHelpActive) {
			gameApp.KeyboardHide();
		}
		gameApp.gameState = 4;
		SoundControl.StopSong();
		SoundControl.Stop(13);
		SoundControl.Play(12);
		PlayerDisable();
		cacheApp.SpawnPlayerExplosion(myTransform.position);
		cameraFollowApp.cameraStatic = false;
		cameraFollowApp.cameraLimitLocked = false;
		gameApp.googleAnalytics.LogEvent(MadLevel.currentLevelName, "Destroyed", "Level", 1);
		gameApp.googleAnalytics.LogEvent(MadLevel.currentLevelName, "FrameRate", "Level", (int)(gameApp.frameCount/gameApp.frameTime));
		MenuGameControl.instance.OpenLevelRestartMenu();
	}
	
	private void PlayerDisable() //Removes player control and makes the player invisible and not collide with anything when blowing up
	{
		// Disabling this component stops FixedUpdate input. Kinematic bodies freeze the vehicle
		// where it stands.
		playerApp.enabled = false;
		for(i = 0; i < playerColliders.Length; i++) {
			playerColliders[i].enabled = false;
		}
		for(i = 0; i < playerRenderers.Length; i++)	{
			playerRenderers[i].enabled = false;
		}
		for(i = 0; i < playerRigids.Length; i++) {
			playerRigids[i].isKinematic = true;
		}
		for(i = 0; i < wheelRotateApps.Length; i++) {
			wheelRotateApps[i].enabled = false;
		}
		playerShadow.SetActive(false);
		// Only the shield renderer is hidden; the shield object stays active.
		playerShieldRenderer.enabled = false;
	}
	
	
}
