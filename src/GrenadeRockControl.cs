/*
 * Handles this rock being hit by a PlayerShot. On the first hit it turns off all its colliders and
 * its renderer, spawns an explosion at its position, plays a sound and starts the GrenadeRock2 on
 * its sibling object named Grenade.
 */
using UnityEngine;
using DG.Tweening;


public class GrenadeRockControl : MonoBehaviour {
	
	CacheControl cacheApp;
	Transform myTransform;
	Collider[] myCollider;
	Renderer myRenderer;

	int state;
	GrenadeRock2 grenadeRock2App;

	void Awake () {
		cacheApp = GameObject.Find ("CacheHolder").GetComponent<CacheControl>();
		myTransform = GetComponent<Transform>();	
		myCollider = GetComponentsInChildren<Collider>();
		myRenderer = GetComponent<Renderer>();

		grenadeRock2App = transform.parent.FindChild ("Grenade").GetComponent<GrenadeRock2>();

		// A state of 1 means the rock can still be hit. The first hit sets it to 0, so any later
		// collisions do nothing.
		state = 1;
	}

	void OnCollisionEnter (Collision other) {
		if (other.gameObject.CompareTag ("PlayerShot") && state == 1)
		{
			state=0;	

			for(int i = 0; i < myCollider.Length; i++)
			{
				myCollider[i].enabled=false;
			}



			cacheApp.SpawnRock4Explosion(myTransform.position);
			SoundControl.Play(2);

			grenadeRock2App.Init ();
			myRenderer.enabled = false;
		}
	}


}
