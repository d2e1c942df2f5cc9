/*
 * Launches a grenade when it becomes visible and rolls it while it moves. It is retired once, with
 * an explosion, on hitting the player, a wheel or a Destructive object, or after 6 seconds.
 */
using UnityEngine;

public class Grenade3Control : MonoBehaviour 
{
	CacheControl cacheApp;
	Rigidbody myRigidbody;
	Collider myCollider;
	Renderer myRenderer;
	
	int state; //1-alive 0-dead
	
	void Awake()
	{	
		cacheApp = GameObject.Find("CacheHolder").GetComponent<CacheControl>();
		myRigidbody = GetComponent<Rigidbody>();
		myCollider = collider; 
		myRenderer = renderer;
		
		state = 1;
	}
	
	void FixedUpdate()
	{	
		if (myRigidbody.isKinematic == false)
		{
		// Spin about z is the negative of the x velocity, so an x velocity of -5 gives +5 and the
		// grenade rolls with its motion.
		myRigidbody.angularVelocity = new Vector3(0, 0, 0 - rigidbody.velocity.x);
		}
	}
		
	void OnCollisionEnter(Collision other) 
	{ 
		if (state == 1)
		{
			if (other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Destructive") || other.gameObject.CompareTag("Wheel"))
			{
			Recycle();
			}	   
		}
		
		if (other.gameObject.CompareTag("PlayerShot"))
		{
		SoundControl.Play(SoundName.CLANG);
		}
	}

	void OnBecameVisible() 
	{
		myRigidbody.isKinematic = false;
		myRigidbody.WakeUp();
		myRigidbody.AddForce(Vector3.left * 400.0f);
		Invoke("Recycle", 6.0f);
	}	
	
	/// <summary>
	/// The state check stops the collision and the 6 second Invoke from both spawning an explosion.
	/// </summary>
	void Recycle()
	{
		if (state == 1)
		{
		cacheApp.SpawnShotExplosion(transform.position);
		myCollider.enabled = false;
		myRenderer.enabled = false;
		myRigidbody.isKinematic = true;
		state = 0;
		enabled = false;
		}
	}
}
