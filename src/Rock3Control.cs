/*
 * Breaks this rock the first time a PlayerShot collides with it. It turns off every collider and
 * its renderer, spawns a Rock3 explosion from the cache and plays sound 2.
 */
using UnityEngine;

public class Rock3Control : MonoBehaviour
{
	private CacheControl cacheApp;
	private Transform myTransform;
	private Collider[] myCollider;
	private Renderer myRenderer;
	private int state;
	private int i;
	
	
	void Awake()
	{
		cacheApp = GameObject.Find("CacheHolder").GetComponent<CacheControl>();
		myTransform = GetComponent<Transform>();
		myCollider = GetComponentsInChildren<Collider>();
		myRenderer = GetComponent<Renderer>();
		state = 1;
	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.CompareTag("PlayerShot") && state == 1) {
			// state moves from 1 to 0, so any later hits are ignored.
			state = 0;
			for(i = 0; i < myCollider.Length; i++)
			{
				myCollider[i].enabled = false;
			}
			cacheApp.SpawnRock3Explosion(myTransform.position);
			SoundControl.Play(2);
			myRenderer.enabled = false;
		}
	}
}
