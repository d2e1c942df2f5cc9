/*
 * Controls one pooled UFO enemy. Enemy1Init resets it and starts a dive from far away. LateUpdate
 * then places the visible "Mesh" child relative to the player and pins it near the camera's edges.
 * FireShot drops shots through the cache, and Enemy1Explode or Enemy1Disable park the UFO and push
 * it back onto the pool. enemyStatus is 0 while approaching, 1 while hovering and firing, and 2
 * while parked. The physics collider sits on a separate "Rigid" child, which Enemy1Rigid keeps on
 * top of the mesh.
 */
using System;
using UnityEngine;

public class Enemy1Control : MonoBehaviour {
	
	/// <summary>
	/// Logical position relative to the player. x bounces between -22.5 and 22.5; z is the
	/// remaining approach depth.
	/// </summary>
	private float xPosition = 0;
	private float yPosition = 0;
	private float zPosition = 0;
	
	/// <summary>
	/// How far past the camera edge the UFO would be, times 0.1. It is nonzero only while clamped.
	/// </summary>
	private float yOffset = 0;

	private float speed;
	private int direction;
	
	private int enemyStatus ;

	private float shotTimer;

	private CacheControl cacheApp;
	private UFOSpawnControl ufoApp;
	private Transform cameraTransform;
	private RaycastHit hit;
	public LayerMask groundMask;
	private Vector3 testPosition;
	private GameControl gameApp;
	
	private int wobbleDirection;
	private float wobble;
	private float spin;
	
	private Transform myTransform;	
	private int enemyLayerInt;
	
	private Rigidbody myRigid;
	private Collider[] myCollider;
	private Renderer myRenderer;
	private Enemy1Control myApp;
	private Enemy1Rigid rigidApp;

	int i;

	////////////////////////////////////////////////////////////////////////////									

	void Awake() {
		
		// components

 		myTransform = transform.FindChild("Mesh").transform;

		myRigid = transform.FindChild("Rigid").GetComponent<Rigidbody>();
		myCollider = transform.FindChild("Rigid").GetComponents<Collider>();
		myRenderer = myTransform.GetComponent<Renderer>();
		
		cacheApp = GameObject.Find("CacheHolder").GetComponent<CacheControl>();
        ufoApp = GameObject.Find("UFOSpawn").GetComponent<UFOSpawnControl>();		
		cameraTransform = GameObject.Find("CameraHolder").transform;
		gameApp = GameObject.Find("GameHolder").GetComponent<GameControl>();
		
		speed = 10;
		wobbleDirection = 1;
		hit = new RaycastHit();
		// Starts parked, so LateUpdate does nothing until Enemy1Init runs.
		enemyStatus = 2;
		enemyLayerInt = LayerMask.NameToLayer ("Enemy");
		
		myApp = GetComponent<Enemy1Control>();
		rigidApp = transform.FindChild("Rigid").GetComponent<Enemy1Rigid>();		
	}
	
	////////////////////////////////////////////////////////////////////////////									
	
	public void Enemy1Init() {
		// The mesh stays on the default layer until it has come close.
		myTransform.gameObject.layer = 0;		
		yPosition = 15.8f;
		zPosition = 1000;
		shotTimer = 10;
		
		if (ufoApp.spawnRandomize == true) {
			// Range(0, 2) with ints returns 0 or 1, and 0 is mapped to -1, giving a random
			// starting direction.
			direction = UnityEngine.Random.Range(0, 2);
			if (direction == 0) {
				direction = -1;
			}
			xPosition = UnityEngine.Random.Range(-14f, 14f);
		}
		else {
			direction = 1;
			xPosition = ufoApp.approachOffset;
		}
		
		for (i=0; i < myCollider.Length; i ++) {
			myCollider[i].enabled = true;
		}
		
		myRenderer.enabled = true;		
		enemyStatus = 0;
		
		myApp.enabled = true;
		rigidApp.enabled = true;		
	}
	
	////////////////////////////////////////////////////////////////////////////						

	void LateUpdate() {
		if (enemyStatus == 0 || enemyStatus == 1) {
		
			// create approach motion
			if (enemyStatus == 0) {
				// The approach speed scales with depth. At z 1000 it is 30 × 21 = 630 units per
				// second, and at z 50 it is 60, so the UFO decelerates as it arrives.
				zPosition -= Time.deltaTime * 30 * (zPosition/50 + 1);
				if (zPosition < 32 && myTransform.gameObject.layer != enemyLayerInt) {
					myTransform.gameObject.layer = enemyLayerInt;
				}
				
				// On arrival, z is clamped to 0 and shots start 0.1 s later, every 1.2 s, until
				// CancelInvoke.
				if (zPosition < 0) {
					enemyStatus = 1;
					zPosition = 0;
					InvokeRepeating("FireShot", 0.1f, 1.2f);
				}
			}
			
			// wobble swings back and forth, overshooting ±0.65 by one frame. That gives tilts of
			// about ±9.75 degrees on x and ±6.5 on z, while spinning at 100 degrees per second.
			wobble += Time.deltaTime * wobbleDirection;
			spin += Time.deltaTime * 100;
			if (spin > 360) {
				spin = 0;
			}
		
			if (wobble > 0.65f) {
				wobbleDirection = -1;
			}
			if (wobble < -0.65f) {
				wobbleDirection = 1;
			}
			
			myTransform.localEulerAngles = new Vector3(wobble* 15, spin, wobble* 10);

			// move side to side
			xPosition += Time.deltaTime * speed * direction;
			// The direction flips only while moving outward, so a single overshoot can't make it
			// jitter at the limit.
			if (xPosition > 22.5f && direction == 1) {
				direction = -1;
			}
			if (xPosition < -22.5f && direction == -1) {
				direction = 1;
			}
			
			// predictive offset calculations
			testPosition = new Vector3(xPosition, yPosition, zPosition) + new Vector3(gameApp.playerTransform.position.x, gameApp.playerTransform.position.y,0);
			
			// Beyond 15.5 units left of the camera, the UFO is pinned near the edge and pushed
			// outward, down and back. For example, a gap of -20.5 gives yOffset 0.5, so x becomes
			// camera −18, y drops 1 and z grows by 3.
			if (testPosition.x - cameraTransform.position.x < -15.5f) {
				yOffset = Mathf.Abs(testPosition.x -cameraTransform.position.x+15.5f) *0.1f;
				myTransform.position = new Vector3(-15.5f + cameraTransform.position.x - (yOffset*5), yPosition - yOffset*2 + zPosition * 0.2f, zPosition) + new Vector3(0, gameApp.playerTransform.position.y, yOffset*6);
			}
			else if (testPosition.x - cameraTransform.position.x > 15.5f) {
				yOffset = Mathf.Abs(testPosition.x -cameraTransform.position.x-15.5f) *0.1f;				
				myTransform.position = new Vector3(15.5f + cameraTransform.position.x + (yOffset*5), yPosition - yOffset*2 + zPosition * 0.2f, zPosition) + new Vector3(0, gameApp.playerTransform.position.y, yOffset*6);
			}
			else {
				// In view, the UFO sits at its logical position, raised by 0.2 × z. At z 1000 that
				// is 200 above.
				myTransform.position = new Vector3(testPosition.x, testPosition.y + zPosition * 0.2f ,testPosition.z);
				yOffset = 0;
			}		
		}
	}
	
	////////////////////////////////////////////////////////////////////////////						

	void FireShot() {			
		// Fires only when ground lies within 100 units below the UFO.
		if (Physics.Raycast(new Vector3(myTransform.position.x, myTransform.position.y -1, myTransform.position.z), -Vector3.up, out hit, 100, groundMask)) {
			// offset shot based on which side of stage UFO is directly above (so it doesn't fire shots behind lava/rings)
			if (xPosition <= 0) {
				// The shot is shifted toward stage centre by 0.7 × z and raised by 0.1 × z. While
				// hovering, z is 0 except when edge-clamped. For example, z 3 moves the shot 2.1
				// inward.
				cacheApp.SpawnEnemy1Shot(new Vector3(myTransform.position.x + (myTransform.position.z*0.7f), myTransform.position.y - 1 + (myTransform.position.z*0.1f), 0));
			}
			else {
				cacheApp.SpawnEnemy1Shot(new Vector3(myTransform.position.x - (myTransform.position.z*0.7f), myTransform.position.y - 1 + (myTransform.position.z*0.1f), 0));
			}
		}
	}
	
	////////////////////////////////////////////////////////////////////////////								
	
	public void Enemy1Explode() {
		// The status check stops a second hit from counting the kill twice or replaying effects.
		if (enemyStatus != 2) {		
			SoundControl.PlayRandomExplosion();
			cacheApp.SpawnEnemy1Explosion(myTransform.position);
			ufoApp.enemy1Count -= 1;
			Enemy1Disable();		
		}
	}
	
	////////////////////////////////////////////////////////////////////////////									
	
	public void Enemy1Disable() {
		if (enemyStatus != 2) {
			cacheApp.enemy1Pool.Push(gameObject); //done out of order to avoid null exception
		}
		
			// Stops FireShot. With the scripts disabled, LateUpdate and the mesh syncing stop too,
			// leaving the parked object still.
			CancelInvoke();
		
			myApp.enabled = false;
			rigidApp.enabled = false;
			enemyStatus = 2;		
	
			for (i=0; i < myCollider.Length; i ++) {
				myCollider[i].enabled = false;
			}
		
			// Both the rigidbody and the mesh are parked far off-stage.
			myRigid.position = new Vector3(-500,-500,-500);
			myTransform.position = new Vector3(-500,-500,-500);
			myRenderer.enabled = false;
			enemyStatus = 2;
	}	
}
