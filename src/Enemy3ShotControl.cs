/*
 * Pooled enemy shot moved by physics after Init places it. Init sets velocity only in two cases:
 * when the shot is left of the player and the player's x velocity is negative, or right of the
 * player and positive. In both it copies that x velocity. Hitting a Player- or Destructive-tagged
 * object explodes the shot at once; other contacts schedule ShotExplosion three seconds later.
 * Recycle cancels pending invokes and pushes to enemy3ShotPool only while state is 1.
 */
using UnityEngine;

public class Enemy3ShotControl : MonoBehaviour {
	CacheControl cacheApp;
	Rigidbody myRigidbody;
	Collider myCollider;
	Renderer myRenderer;
	int state;
	GameControl gameApp;
	
	//Constructor
	void Awake(){
		cacheApp=GameObject.Find("CacheHolder").GetComponent<CacheControl>();
		myRigidbody=GetComponent<Rigidbody>();
		myRenderer=GetComponent<Renderer>();
		myCollider=GetComponentInChildren<Collider>();
		gameApp=GameObject.Find("GameHolder").GetComponent<GameControl>();
	}
	
	//Other Methods
	public void Init(Vector3 pos){
		myRigidbody.isKinematic=false;
		myRigidbody.position=pos;
		if(myRigidbody.position.x-gameApp.playerTransform.position.x<0.0f){
			if(gameApp.playerRigidbody.velocity.x<0.0f){
				myRigidbody.velocity=new Vector3(gameApp.playerRigidbody.velocity.x,0.0f,0.0f);
			}
		}else if(myRigidbody.position.x-gameApp.playerTransform.position.x>0.0f){
			if(gameApp.playerRigidbody.velocity.x>0.0f){
				myRigidbody.velocity=new Vector3(gameApp.playerRigidbody.velocity.x,0.0f,0.0f);
			}
		}
		myRigidbody.angularVelocity=new Vector3(3.0f,4.0f,5.0f);
		myCollider.enabled=true;
		myRenderer.enabled=true;
		state=1;
	}

	void OnCollisionEnter(Collision other){
		if(state==1){
			if(other.transform.CompareTag("Player") || other.transform.CompareTag("Destructive")){
				cacheApp.SpawnShotExplosion(transform.position);
				Recycle();
			}else{
				// Each further such contact while state is 1 schedules another call; Recycle's
				// CancelInvoke clears any still pending.
				Invoke ("ShotExplosion",3.0f);
			}
		}
	}
	
	//Shot Explosion
	void ShotExplosion(){
		cacheApp.SpawnShotExplosion(transform.position);
		Recycle();
	}

	//Recycle
	public void Recycle(){
		CancelInvoke();
		if(state==1){
			cacheApp.enemy3ShotPool.Push(this.gameObject);
		}
		myRigidbody.isKinematic=true;
		myRigidbody.position=new Vector3(-500.0f,-500.0f,-500.0f);
		myCollider.enabled=false;
		myRenderer.enabled=false;
		state=0;
	}
}
