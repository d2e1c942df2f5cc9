/*
 * Pooled rock projectile: Init re-arms it, pushes it left and schedules SelfDestruct after six
 * seconds. A hit on a Player, Destructive or Wheel tag, or the timeout, spawns an explosion, and
 * Recycle then hides and freezes it. state 1 means live and 0 means parked.
 */
using UnityEngine;

public class GrenadeRock2 : MonoBehaviour {
	private CacheControl cacheApp;
	private Rigidbody myRigidbody;
	private Collider myCollider;
	private Renderer myRenderer;
	private int state;

	//-- Messages -----------------------------------------
	
	void Awake () {
		cacheApp = GameObject.Find("CacheHolder").GetComponent<CacheControl>();
		myRigidbody = GetComponent<Rigidbody>();
		myCollider = collider;
		myRenderer = renderer;
	}
	
	void Start () {
		// Set to 1 so that Recycle takes its parking branch, which leaves a fresh instance hidden
		// until Init is called.
		state = 1;
		Recycle();
	}
	
	public void Init () {
		myCollider.enabled = true;
		myRenderer.enabled = true;
		myRigidbody.isKinematic = false;
		state = 1;
		enabled = true;
		
		myRigidbody.AddForce(Vector3.left*400);
		
		Invoke("SelfDestruct", 6f);
	}
	
	void FixedUpdate () {
		if(!myRigidbody.isKinematic){
			// Ties the spin about z to the horizontal velocity, so the rock turns as it travels.
			myRigidbody.angularVelocity = new Vector3 (0f, 0f, -rigidbody.velocity.x);
		}
	}
	
	void OnCollisionEnter (Collision other) {
		if(state == 1){
			if(other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Destructive") || other.gameObject.CompareTag("Wheel")){
				cacheApp.SpawnShotExplosion(transform.position);
				Recycle();
			}
			if(other.gameObject.CompareTag ("PlayerShot")){
				SoundControl.Play(SoundName.CLANG);
			}
		}
	}
	
	void SelfDestruct () {
		cacheApp.SpawnShotExplosion(transform.position);
		Recycle();
	}
	
	void Recycle () {
		// Cancels the pending SelfDestruct, so an early hit doesn't explode a second time.
		CancelInvoke();
		if(state == 1){
			myCollider.enabled = false;
			myRenderer.enabled = false;
			myRigidbody.isKinematic = true;
			state = 0;
			enabled = false;
		}
	}
}
