using UnityEngine;

/// <summary>
/// Pooled meteor. enemyStatus 2 means disabled and back in the pool; 0 means falling.
/// </summary>
public class MeteorControl : MonoBehaviour {
	private int enemyStatus;
	private CacheControl cacheApp;
	private UFOSpawnControl ufoApp;
	private Transform cameraTransform;
	private GameControl gameApp;
	private Transform myTransform;
	private Rigidbody myRigidbody;
	private float randomScale;
	private RaycastHit hit;
	public LayerMask groundMask;
	private MeteorControl myApp;
	private Renderer myRenderer;
	private Collider[] myCollider;
	private int i;

	void Awake () {
		myTransform = GetComponent <Transform>();
		myRigidbody = GetComponent <Rigidbody>();
		cacheApp = GameObject.Find ("CacheHolder").GetComponent <CacheControl>();
		ufoApp = GameObject.Find ("UFOSpawn").GetComponent <UFOSpawnControl>();
		cameraTransform = GameObject.Find ("CameraHolder").transform;
		gameApp = GameObject.Find ("GameHolder").GetComponent <GameControl>();
		// Starting at 2 means the first MeteorDisable does not push into the pool. A meteor only
		// enters the pool after it has been active.
		enemyStatus = 2;
		hit = new RaycastHit ();
		myApp = GetComponent <MeteorControl>();
		myRenderer = GetComponent <Renderer>();
		myCollider = GetComponentsInChildren <Collider>();
	}

	public void MeteorInit () {	// Spawn a new meteor.
		enemyStatus = 0;	// Set the meteor as active again.
		myApp.enabled = true;
		randomScale = Random.Range (1.0f, 1.2f);
		// Z gets 0.01 more than x and y, e.g. 1.1 gives (1.1, 1.1, 1.11).
		myTransform.localScale = new Vector3 (randomScale, randomScale, randomScale + 0.01f);	// Set random size.
		myRigidbody.isKinematic = false;	// Turn off isKinematic.
		myRigidbody.velocity = new Vector3 (0.0f, -2.5f, 0.0f);	// Set falling speed.
		// The integer Random.Range excludes the max, so each axis gets a whole number from -6 to
		// 5.
		myRigidbody.angularVelocity = new Vector3 (Random.Range (-6, 6), Random.Range (-6 ,6), Random.Range (-6 ,6));	// Set random rotating speed.
		// Set a random horizontal position relative to player.
		// Use a Raycast with groundMask to skip meteors that have no ground below them.
		myRigidbody.position = new Vector3 (ufoApp.MeteorNextPosition (), 15.5f, 0.0f) + new Vector3 (0.0f, cameraTransform.position.y, 0.0f);
		// Spawns 15.5 above the camera and casts 100 units down from 1 unit below. With no ground
		// hit, the meteor is counted off and pooled without ever being shown.
		if (!Physics.Raycast(new Vector3 (myRigidbody.position.x, myRigidbody.position.y - 1.0f, myRigidbody.position.z), -Vector3.up, out hit, 100.0f, groundMask)) {
			ufoApp.meteorCount--;	// Subtract 1 from meteorCount in ufoApp.
			MeteorDisable ();
		}
		else {
			foreach (Collider obj in myCollider) {	// Set all colliders to enabled.
				obj.enabled = true;
			}
			myRenderer.enabled = true;	// Set meteor to enabled.
		}
	}

	void Update () {
		if (enemyStatus != 2) {	// When meteor is still falling.
			// Vertical velocity at or above zero means the meteor stopped or bounced.
			if (myRigidbody.velocity.y >= 0.0f) {	// When meteor reaches the ground.
				if (GetComponent <Renderer>().isVisible) {	// If meteor is visible on camera.
					cacheApp.SpawnMeteorExplosion (myTransform.position);	// Explode.
				}
				// The count drops whether or not the explosion was shown.
				ufoApp.meteorCount--;	// Subtract 1 from meteorCount in ufoApp.
				MeteorDisable ();	// Disable meteor.
			}
		}
	}

	void OnCollisionEnter (Collision other) {
		if (enemyStatus != 2) {
			// Explosions and enemy shots pass without removing the meteor.
			if (!other.gameObject.CompareTag ("Explosions") && !other.gameObject.CompareTag ("EnemyShot")) {
				// Hitting the player or being off camera removes the meteor silently, with no
				// explosion.
				if (GetComponent <Renderer>().isVisible && !other.gameObject.CompareTag ("Player")) {	// If meteor collided with something on camera but not the player.
					if (other.gameObject.CompareTag ("PlayerShot")) {	// If collided with a player shot.
						SoundControl.Play (2);	// Meteor clink sound.
					}
					else {
						SoundControl.Play (25);	// Meteor explosion sound.
					}
					cacheApp.SpawnMeteorExplosion (myTransform.position);	// Explode.
				}
				ufoApp.meteorCount--;	// Subtract 1 from meteorCount in ufoApp.
				MeteorDisable ();	// Disable meteor.
			}
		}
	}

	public void MeteorDisable () {
		myRenderer.enabled = false;	// Turn off renderer.
		myApp.enabled = false;	// Stop update functions.
		// Pushing only when active keeps a meteor from entering the pool twice if it is disabled
		// again.
		if (enemyStatus != 2) {
			cacheApp.meteorPool.Push (gameObject);	// Add to cache.
		}
		for (i = 0; i < myCollider.Length; i++) {
			myCollider[i].enabled = false;
		}
		// Kinematic is set before the move, so physics does not pull the parked meteor.
		myRigidbody.isKinematic = true;	// Set isKinematic on to prevent falling.
		myRigidbody.position = new Vector3 (-500.0f, -500.0f, -500.0f);	// Move to some unseen place.
		enemyStatus = 2;	// Meteor set to disabled.
	}
}
