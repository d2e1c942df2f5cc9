/*
 * Drives a pooled flying enemy: the Mesh child is placed each LateUpdate and the Rigid child's
 * Enemy2Rigid follows it for collisions. Enemy2Init picks a start x and direction, sets the timer
 * and enables colliders, renderer and both scripts. LateUpdate flies the enemy in from z=1000,
 * then sweeps it left and right with a sine bob, firing at most once per bob. Enemy2Explode and
 * Enemy2Disable use enemyStatus 2 as the inactive mark, so each activation returns the object to
 * enemy2Pool at most once.
 */
using UnityEngine;

public class Enemy2Control : MonoBehaviour {
	//Position Variables
	float xPosition;
	float yPosition;
	float zPosition;
	public int direction;
	public int enemyStatus;
	float timer;
	CacheControl cacheApp;
	UFOSpawnControl ufoApp;
	RaycastHit hit;
	public LayerMask groundMask;
	int verticalDirection;
	Vector3 testPosition;
	float yOffset;
	GameControl gameApp;
	Transform myTransform;
	Transform cameraTransform;
	int enemyLayerInt;
	Rigidbody myRigid;
	Collider[] myCollider;
	Renderer myRenderer;
	Enemy2Control myApp;
	Enemy2Rigid rigidApp;
	int i;

	//Constructor
	void Awake(){
		myApp=GetComponent<Enemy2Control>();
		myTransform=transform.FindChild("Mesh").transform;
		myRigid=transform.FindChild("Rigid").GetComponent<Rigidbody>();
		myCollider=transform.FindChild("Rigid").GetComponents<Collider>();
		myRenderer=myTransform.GetComponent<Renderer>();
		cacheApp=GameObject.Find("CacheHolder").GetComponent<CacheControl>();
		ufoApp=GameObject.Find("UFOSpawn").GetComponent<UFOSpawnControl>();
		cameraTransform=GameObject.Find("CameraHolder").GetComponent<Transform>();
		gameApp=GameObject.Find("GameHolder").GetComponent<GameControl>();
		enemyStatus=2;
		enemyLayerInt=LayerMask.NameToLayer("Enemy");
		rigidApp=transform.FindChild("Rigid").GetComponent<Enemy2Rigid>();
	}

	//Other Methods
	public void Enemy2Init(){
		// Layer 0 keeps the mesh off the Enemy layer until it has flown within 32 units. In random
		// mode each direction becomes -1 or 1 with even odds, because integer Random.Range(0,2)
		// yields only 0 or 1.
		myTransform.gameObject.layer=0;
		timer=0.0f;
		zPosition=1000.0f;
		verticalDirection=1;
		//Spawn Random or Approach
		if(ufoApp.spawnRandomize==true){
			//Direction
			direction=Random.Range(0,2);
			if(direction==0){
				direction=-1;
			}
			//vertical offset
			verticalDirection=Random.Range(0,2);
			if(verticalDirection==0){
				verticalDirection=-1;
			}
			//x position
			xPosition=Random.Range(-24.0f,24.0f);
			//Timer Offset For Sync
			timer=1.8f;
		}else{ //Approach mode
			//Fixed Direction
			direction=1;
			//Timer Offset For Sync
			timer=1.8f;
			//x position
			xPosition=ufoApp.approachOffset;
		}
		//Enable
		for(i=0;i<myCollider.Length;i++){
			myCollider[i].enabled=true;
		}
		myRenderer.enabled=true;
		myApp.enabled=true;
		rigidApp.enabled=true;
		enemyStatus=0;
	}
	void LateUpdate () {
		if(enemyStatus==0 || enemyStatus==1){ //0:comming in, 1:floting position, 2:death
			//Incomming
			if(enemyStatus==0){
				// Approach speed is 30*(z/50+1) per second: 630 at z=1000, 60 at z=50, 30 near
				// zero. Dropping below 0 clamps z to 0 and switches to hovering (status 1).
				zPosition-=Time.deltaTime*30.0f*(zPosition/50.0f+1.0f);
				if(zPosition<0.0f){
					enemyStatus=1;
					zPosition=0.0f;
				}
				// The layer check avoids reassigning the layer on every frame once it is set.
				if(zPosition<32.0f && myTransform.gameObject.layer!=enemyLayerInt){
					myTransform.gameObject.layer=enemyLayerInt;
				}
			}
			//Animation
			timer+=Time.deltaTime*0.5f;
			//Fire At Down
			if(timer>0.5f && verticalDirection==-1){
				//Do Fire Here If Enemy Mode
				if(enemyStatus==1){
					FireShot();
				}
				verticalDirection=1;
			}
			//Reset Timer
			if(timer>2.0f){
				verticalDirection=-1;
				timer=0.0f;
			}
			//Position
			xPosition+=Time.deltaTime*13.0f*direction;
			// Over timer 0..2, sin(timer*π) makes one full period, so y bobs between 6 and 14. The
			// shot at timer 0.5 comes near the top, at y≈14.
			yPosition=10.0f+Mathf.Sin(timer*3.141f)*4.0f;
			//Position Direction
			if(xPosition>22.5f && direction==1){
				direction=-1;
			}
			if(xPosition<-22.5f && direction==-1){
				direction=1;
			}
			//Rotate
			myTransform.Rotate(Vector3.up*Time.deltaTime*200.0f);	
			//Incomming
			testPosition=new Vector3(xPosition,yPosition,zPosition)+new Vector3(gameApp.playerTransform.position.x,gameApp.playerTransform.position.y,0.0f);
			//Offset Position on Curve Area
			if(testPosition.x-cameraTransform.position.x<-15.5){
				yOffset=Mathf.Abs(testPosition.x-cameraTransform.position.x+15.5f)*0.1f;
				myTransform.position=new Vector3(-15.5f+cameraTransform.position.x-yOffset*5.0f,yPosition+zPosition*0.2f,zPosition)+new Vector3(0.0f,gameApp.playerTransform.position.y,0.0f+yOffset*6.0f);
			}else if (testPosition.x-cameraTransform.position.x>15.5){
				yOffset=Mathf.Abs(testPosition.x-cameraTransform.position.x-15.5f)*0.1f;
				myTransform.position=new Vector3(15.5f+cameraTransform.position.x+yOffset*5.0f,yPosition+zPosition*0.2f,zPosition)+new Vector3(0.0f,gameApp.playerTransform.position.y,0.0f+yOffset*6.0f);
			}else{
				myTransform.position=new Vector3(testPosition.x,testPosition.y+zPosition*0.2f,testPosition.z);
				yOffset=0.0f;
			}
		}
	}

	//Fire To Player
	void FireShot(){
		// The ray starts 1 below the mesh at the player's depth and searches 100 units down
		// against groundMask; without a hit no shot spawns. The spawn x is shifted by 0.7 times
		// the mesh's z: added when xPosition ≤ 0, subtracted otherwise.
		if(Physics.Raycast(new Vector3(myTransform.position.x,myTransform.position.y-1.0f,gameApp.playerTransform.position.z),-Vector3.up,out hit,100.0f,groundMask)){
			if(xPosition<=0.0f){
				cacheApp.SpawnEnemy2Shot(new Vector3(myTransform.position.x+myTransform.position.z*0.7f,myTransform.position.y-1.0f,0.0f));
			}else{
				cacheApp.SpawnEnemy2Shot(new Vector3(myTransform.position.x-myTransform.position.z*0.7f,myTransform.position.y-1.0f,0.0f));
			}
		}
	}

	//Explosion
	public void Enemy2Explode(){
		// Only an active enemy (status 0 or 1) plays a sound, spawns an explosion at the mesh,
		// lowers ufoApp.enemy2Count and disables.
		if(enemyStatus!=2){
			SoundControl.PlayRandomExplosion();
			cacheApp.SpawnEnemy2Explosion(myTransform.position);
			ufoApp.enemy2Count--;
			Enemy2Disable();
		}
	}
	
	//Disable
	public void Enemy2Disable(){
		if(enemyStatus!=2){ //Recycle At Last Time
			cacheApp.enemy2Pool.Push(this.gameObject);
		}
		CancelInvoke();
		// Disabling this script stops LateUpdate. Parking Rigid and Mesh far away with colliders
		// off keeps them out of play until Enemy2Init runs again.
		myApp.enabled=false;
		rigidApp.enabled=false;
		enemyStatus=2;
		//Disable Collider & Renderer
		for(i=0;i<myCollider.Length;i++){
			myCollider[i].enabled=false;
		}
		myRigid.position=new Vector3(-500.0f,-500.0f,-500.0f);
		myTransform.position=new Vector3(-500.0f,-500.0f,-500.0f);
		myRenderer.enabled=false;
	}
}
