/*
 * Runs one pooled player shot from launch to return. Init places and enables it and sets state to
 * 1; while state is 1, each physics step sets its velocity from its own facing plus the player's
 * velocity. A collision, a trigger not tagged CameraTrigger, or leaving every camera's view ends
 * the flight, and hits also spawn an explosion. Recycle then disables and parks the object and
 * puts it back in the shot pool.
 */
using UnityEngine;


public class Shot2Control : MonoBehaviour {
	
	//CACHE------------------
	private CacheControl cacheApp;
	private Rigidbody myRigidbody;
	private Collider myCollider;
	private Renderer myRenderer;
	private ParticleSystem myParticles;
	private Transform myTransform;
	
	//STATE
	private int state;	
	
	//GAME
	private GameControl gameApp;
	
	
	
	void Awake()
	{
		//cache
		cacheApp = GameObject.Find ("CacheHolder").GetComponent<CacheControl>();
		myRigidbody = GetComponent<Rigidbody>();
		myRenderer = GetComponent<Renderer>();
		myCollider = GetComponent<Collider>();
		myParticles = transform.FindChild("Particles").GetComponent<ParticleSystem>();
		myTransform = GetComponent<Transform>();
		
		//game
		gameApp = GameObject.Find ("GameHolder").GetComponent<GameControl>();
	}
	
	
	public void Init(Vector3 pos, int rot)
	{
		myTransform.rotation = Quaternion.Euler(0, 0, rot);
		
		myRigidbody.isKinematic = false;
		myRigidbody.position = pos;
		myRigidbody.angularVelocity = Vector3.zero;
		// Speed 30 along the local up axis plus only the player's horizontal speed; for example,
		// rot 0 and player velocity (4, 2, 0) give (4, 30, 0).
		myRigidbody.velocity = (myTransform.up*30f) + new Vector3(gameApp.playerRigidbody.velocity.x, 0, 0);
		
		myCollider.enabled = true;
		myRenderer.enabled = true;
		
		state = 1;
		
		myParticles.Play();
		
		this.enabled = true;
	}
	
	
	void OnBecameInvisible()
	{
		Recycle();
	}
	
	
	void FixedUpdate()
	{
		if (state == 1)
		{
			// Unlike Init, this also adds the player's vertical speed, so the shot keeps moving
			// relative to the player.
			myRigidbody.velocity = (myTransform.up*30f) + new Vector3(gameApp.playerRigidbody.velocity.x, gameApp.playerRigidbody.velocity.y, 0);
		}
	}
	
	
	void OnCollisionEnter()
	{
		if (state == 1)
		{
			cacheApp.SpawnShotExplosion(transform.position);
			
			Recycle();
		}
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		if (state == 1 && !other.CompareTag("CameraTrigger"))
		{
			cacheApp.SpawnShotExplosion(transform.position);
			
			Recycle();
		}
	}
	
	
	public void Recycle()
	{
		// State 1 marks a shot in flight, so repeated Recycle calls push the object onto the pool
		// only once.
		if (state == 1)
		{
			cacheApp.playerShot2Pool.Push(gameObject);
		}
		
		state = 0;
		
		myRigidbody.isKinematic = true;
		// Kinematic and moved far away while pooled, so it takes no part in physics until the next
		// Init.
		myRigidbody.position = new Vector3(-500, -500, -500);
		
		myCollider.enabled = false;
		myRenderer.enabled = false;
		
		myParticles.Stop();
		
		// A disabled component gets no FixedUpdate calls.
		this.enabled = false;
	}
}
