using UnityEngine;

/// <summary>
/// Pooled player shot. State 1 means in flight and 0 means parked. Recycle pushes to the pool only
/// from 1, so a double hit returns it once.
/// </summary>
public class Shot1Control : MonoBehaviour
{
	private CacheControl cacheApp;
	private Rigidbody myRigidbody;
	private Collider myCollider;
	private Renderer myRenderer;
	private ParticleSystem myParticles;
	private GameControl gameApp;
	private Transform myTransform;
	private int state;
	
	void Awake()
	{
		cacheApp = GameObject.Find("CacheHolder").GetComponent<CacheControl>();
		myRigidbody = GetComponent<Rigidbody>();
		myRenderer = GetComponentInChildren<Renderer>();
		myCollider = GetComponent<Collider>();
		myParticles = transform.FindChild("Particles").GetComponent<ParticleSystem>();
		gameApp = GameObject.Find("GameHolder").GetComponent<GameControl>();
		myTransform = GetComponent<Transform>();
	}
	
	public void Init(Vector3 pos, int rot) // Reinitializes the shot used.
	{
		// The heading is the player's rotation plus rot degrees. The velocity is 40 along it plus
		// the player's velocity, so shots keep pace with the vehicle.
		myTransform.rotation = gameApp.playerTransform.rotation * Quaternion.Euler(0f,0f,rot);
		// Kinematic is cleared before the velocity is set, or the velocity would have no effect.
		myRigidbody.isKinematic = false;
		myRigidbody.position = pos;
		myRigidbody.angularVelocity = Vector3.zero;
		myRigidbody.velocity = (myTransform.right * 40f) + gameApp.playerRigidbody.velocity;
		myCollider.enabled = true;
		myRenderer.enabled = true;
		myParticles.Play();
		state = 1;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(state == 1) { //If shot has not been used yet, these statements check for collisions and will recycle the shot.
			// A teleport removes the shot without an explosion. Camera triggers are ignored, and
			// anything else explodes it.
			if(other.CompareTag("Teleport")) {
				Recycle();
			}
			else if(!other.CompareTag("CameraTrigger")) {
				cacheApp.SpawnShotExplosion(transform.position);
				Recycle();
			}
			
		}
	}
	
	void OnCollisionEnter(Collision other)
	{
		if(state == 1) { //If shot has not been used yet, these statements check for collisions and will recycle the shot.
			cacheApp.SpawnShotExplosion(transform.position);
			Recycle();
		}
	}
	
	public void Recycle()
	{
		if(state == 1) {
			cacheApp.playerShot1Pool.Push(gameObject);
		}
		state = 0;
		myRigidbody.isKinematic = true;
		// Parked far away as a kinematic body with collision and rendering off until the next
		// Init.
		myRigidbody.position = new Vector3(-500, -500, -500);
		myCollider.enabled = false;
		myRenderer.enabled = false;
		myParticles.Stop();
	}
}
