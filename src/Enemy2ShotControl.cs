using UnityEngine;

public class Enemy2ShotControl : MonoBehaviour {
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
	
	//Other Methods
	public void Init(Vector3 pos){
		myRigidbody.isKinematic=false;
		myRigidbody.velocity=Vector3.zero;
		myRigidbody.angularVelocity=new Vector3(3.0f,4.0f,5.0f);
		myRigidbody.position=pos;
		myCollider.enabled=true;
		myRenderer.enabled=true;
		state=1;
	}

	/// <summary>
	/// Only a shot out of the pool (state 1) explodes, so a second contact in the same step does
	/// nothing.
	/// </summary>
	void OnCollisionEnter(){
		if(state==1){
			cacheApp.SpawnShotExplosion(transform.position);
			Recycle();
		}
	}

	//Recycle
	public void Recycle(){
		// State goes 0 after the push, so a repeat Recycle skips the pool.
		if(state==1){ //Recycle Once After Recycled
			cacheApp.enemy2ShotPool.Push(this.gameObject);
		}
		myRigidbody.isKinematic=true;
		myRigidbody.position=new Vector3(-500.0f,-500.0f,-500.0f);
		myCollider.enabled=false;
		myRenderer.enabled=false;
		state=0;
	}
}
