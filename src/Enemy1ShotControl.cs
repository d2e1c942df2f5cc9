/*
 * Pooled enemy shot. Init places it at a position, clears its velocity, gives it a fixed spin and
 * turns the collider and renderer on. Its first collision spawns an explosion through the shared
 * CacheControl and calls Recycle. Recycle pushes the object back onto enemy1ShotPool only while
 * state is 1, then parks it kinematic and hidden at (-500,-500,-500).
 */
using UnityEngine;

public class Enemy1ShotControl : MonoBehaviour {
	
	CacheControl cacheApp;
	Rigidbody myRigidbody;
	Collider myCollider;
	Renderer myRenderer;
	int state;
	
	//Constructor
	void Awake(){
		cacheApp=GameObject.Find("CacheHolder").GetComponent<CacheControl>();
		myRigidbody=GetComponent<Rigidbody>();
		myRenderer=GetComponent<Renderer>();
		myCollider=GetComponent<Collider>();
	}

	public void Init(Vector3 pos){
		myRigidbody.isKinematic=false;
		myRigidbody.velocity=Vector3.zero;
		myRigidbody.angularVelocity=new Vector3(3.0f,4.0f,5.0f);
		myRigidbody.position=pos;
		myCollider.enabled=true;
		myRenderer.enabled=true;
		state=1;
	}

	void OnCollisionEnter(){
		if(state==1){
			cacheApp.SpawnShotExplosion(transform.position);
			Recycle();
		}
	}


	public void Recycle(){
		if(state==1){
			cacheApp.enemy1ShotPool.Push(this.gameObject);
		}
		myRigidbody.isKinematic=true;
		myRigidbody.position=new Vector3(-500.0f,-500.0f,-500.0f);
		myCollider.enabled=false;
		myRenderer.enabled=false;
		state=0;
	}
}
