/*
 * Plays a pooled explosion effect at a given point and returns it to the explosion pool 1.1
 * seconds later or when Recycle is called earlier.
 */
using UnityEngine;


public class ShotExplosionControl : MonoBehaviour {
	
	//CACHE------------------
	private CacheControl cacheApp;
	private ParticleSystem myParticles;
	private ParticleSystemRenderer myRenderer;
	
	//STATE
	private int state;
	
	private Transform myTransform;
	
	
	
	void Awake()
	{
		//cache
		cacheApp = GameObject.Find ("CacheHolder").GetComponent<CacheControl>();
		myParticles = GetComponent<ParticleSystem>();
		myRenderer = myParticles.GetComponent<ParticleSystemRenderer>();
		myTransform = GetComponent<Transform>();
	}
	
	
	public void Init(Vector3 pos)
	{
		myTransform.position = pos;
		
		myParticles.Play();
		myRenderer.enabled = true;
		
		state = 1;
		
		// Recycle runs by itself after 1.1 seconds, with no caller needed.
		Invoke ("Recycle", 1.1f);
	}
	
	
	public void Recycle()
	{
		// Cancels the timed call, so an early manual Recycle is not followed by a second one.
		CancelInvoke();
		
		if (state == 1)
		{
			cacheApp.shotExplosionPool.Push(gameObject);
		}
		
		state = 0;
		
		myParticles.Stop();
		myRenderer.enabled = false;
	}
}
