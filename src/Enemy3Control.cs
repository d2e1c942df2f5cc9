/*
 * Drives a pooled enemy that flies in from z=1000, then alternates horizontal runs (moveState 0)
 * to ±22.5 with one-second vertical steps (moveState 1) held at the screen edge. Enemy3Init picks
 * the start and enables colliders, renderer and both scripts. The Rigid child's Enemy3Rigid tracks
 * the Mesh and calls Enemy3Explode on a player shot. Each turn at the end of a run fires one shot
 * if hovering. Enemy3Disable parks everything far away and returns the object to enemy3Pool only
 * if it was active.
 */
using UnityEngine;

public class Enemy3Control : MonoBehaviour {
	//Position Variables
	float xPosition;
	float yPosition;
	float zPosition;
	float yOffset;
	int xDirection;
	int yDirection;
	//Easings
	CacheControl cacheApp;
	UFOSpawnControl ufoApp;
	int moveState;
	int enemyStatus;
	RaycastHit hit;
	public LayerMask groundMask;
	//Temporary Variable
	Vector3 testPosition;
	GameControl gameApp;
	Transform myTransform;
	Transform cameraTransform;
	int enemyLayerInt;
	Rigidbody myRigid;
	Collider[] myCollider;
	Renderer myRenderer;
	Enemy3Control myApp;
	Enemy3Rigid rigidApp;
	int i;
	
	//Constructor
	void Awake () {
		gameApp=GameObject.Find("GameHolder").GetComponent<GameControl>();
		cacheApp=GameObject.Find("CacheHolder").GetComponent<CacheControl>();
		ufoApp=GameObject.Find("UFOSpawn").GetComponent<UFOSpawnControl>();
		cameraTransform=GameObject.Find("CameraHolder").GetComponent<Transform>();
		myTransform=transform.FindChild("Mesh").transform;
		myRigid=transform.FindChild("Rigid").GetComponent<Rigidbody>();
		myCollider=transform.FindChild("Rigid").GetComponents<Collider>();
		myRenderer=myTransform.GetComponent<Renderer>();
		myApp=GetComponent<Enemy3Control>();
		rigidApp=transform.FindChild("Rigid").GetComponent<Enemy3Rigid>();
		enemyStatus=2;
		enemyLayerInt=LayerMask.NameToLayer("Enemy");

	}
	
	//Other Methods
	public void Enemy3Init(){
		myTransform.gameObject.layer=0;
		yPosition=12.25f;
		zPosition=1000.0f;
		yDirection=1;
		enemyStatus=0;
		yOffset=0.0f;
		moveState=0;
		//Direction
		xDirection=Random.Range(0,2);
		if(xDirection==0){
			xDirection=-1;
		}	
		//Position
		if(ufoApp.spawnRandomize==true){
			//Direction
			xDirection=Random.Range(0,2);
			if(xDirection==0){
				xDirection=-1;
			}
			// Random mode starts on the side opposite travel: moving right gives x between -30 and
			// 0, moving left between 0 and 30.
			xPosition=Random.Range(0.0f,30.0f)*-xDirection;
		}else{ //Approach mode
			xDirection=1;
			xPosition=ufoApp.approachOffset;
		}
		//Enable
		for(i=0;i<myCollider.Length;i++){
			myCollider[i].enabled=true;
		}
		myRenderer.enabled=true;
		enemyStatus=0;
		myApp.enabled=true;
		rigidApp.enabled=true;
	}

	void LateUpdate () {
		if(enemyStatus==0 || enemyStatus==1){ //0:comming in, 1:floting position, 2:death
			//Rotate
			myTransform.Rotate(Vector3.up*Time.deltaTime*200.0f);
			//Incomming
			if(enemyStatus==0){
				// Same distance-scaled approach as Enemy2: 630 units per second at z=1000, slowing
				// to 30 near zero.
				zPosition-=Time.deltaTime*30.0f*(zPosition/50.0f+1.0f);
				if(zPosition<32.0f && myTransform.gameObject.layer!=enemyLayerInt){
					myTransform.gameObject.layer=enemyLayerInt;
				}
				if(zPosition<0.0f){
					enemyStatus=1;
					zPosition=0.0f;
				}
			}
			//Move X
			if(moveState==0){
				xPosition+=Time.deltaTime*15.0f*xDirection;
				// The run is measured from the camera's x, not the player's.
				testPosition=new Vector3(xPosition,yPosition,zPosition)+new Vector3(cameraTransform.position.x,gameApp.playerTransform.position.y,0.0f);
				//Offset Position on Curve Area
				if(testPosition.x-cameraTransform.position.x<-15.5){
					yOffset=Mathf.Abs(testPosition.x-cameraTransform.position.x+15.5f)*0.1f;
					myTransform.position=new Vector3(-15.5f+cameraTransform.position.x,yPosition+zPosition*0.2f,zPosition)+new Vector3(0.0f,gameApp.playerTransform.position.y,0.0f);
				}else if (testPosition.x-cameraTransform.position.x>15.5){
					yOffset=Mathf.Abs(testPosition.x-cameraTransform.position.x-15.5f)*0.1f;
					myTransform.position=new Vector3(15.5f+cameraTransform.position.x,yPosition+zPosition*0.2f,zPosition)+new Vector3(0.0f,gameApp.playerTransform.position.y,0.0f);
				}else{
					myTransform.position=new Vector3(testPosition.x,testPosition.y+zPosition*0.2f,testPosition.z);
				}
				//Change Direction
				if(xPosition>22.5f && xDirection==1){
					xDirection=-1;
					moveState=1;
					if(enemyStatus==1){
						FireShot();
					}
					yOffset=0.0f;
				}
				if(xPosition<-22.5f && xDirection==-1){
					xDirection=1;
					moveState=1;
					if(enemyStatus==1){
						FireShot();
					}
					yOffset=0.0f;
				}
			}
			//Move Y
			if(moveState==1){
				// During the step yOffset counts seconds and y moves 2.5 per second. The mesh
				// stays at the edge just reached: xDirection 1 means it turned at the left end.
				yOffset+=Time.deltaTime;
				yPosition+=Time.deltaTime*yDirection*2.5f;
				if(xDirection==1){
					myTransform.position=new Vector3(-15.5f,yPosition+zPosition*0.2f,zPosition)+new Vector3(cameraTransform.position.x,gameApp.playerTransform.position.y,0.0f);
				}
				if(xDirection==-1){
					myTransform.position=new Vector3(15.5f,yPosition+zPosition*0.2f,zPosition)+new Vector3(cameraTransform.position.x,gameApp.playerTransform.position.y,0.0f);
				}
				// After about a second the run resumes. y reverses only outside 8..13, so from
				// 12.25 climbing the steps reach about 14.75, then 12.25, 9.75 and 7.25, then
				// climb again.
				if(yOffset>1.0f){
					yOffset=0.0f;
					moveState=0;
					if(yPosition<8.0f){
						yDirection=1;
					}
					if(yPosition>13.0f){
						yDirection=-1;
					}
				}
			}
		}
	}

	//Fire to Player
	void FireShot(){
		// The ray starts 1 below the mesh at its own depth and searches 100 units down on
		// groundMask. On a hit, sound 16 plays and a shot spawns at the mesh's x and y with z 0.
		if(Physics.Raycast(new Vector3(myTransform.position.x,myTransform.position.y-1.0f,myTransform.position.z),-Vector3.up,out hit,100.0f,groundMask)){
			SoundControl.Play(16);
			cacheApp.SpawnEnemy3Shot(new Vector3(myTransform.position.x,myTransform.position.y,0.0f));
		}
	}

	//Explode
	public void Enemy3Explode(){
		if(enemyStatus!=2){ //Once Per Enemy
			// Only this path lowers enemy3Count; Enemy3Disable alone does not.
			SoundControl.PlayRandomExplosion();
			cacheApp.SpawnEnemy3Explosion(myTransform.position);
			ufoApp.enemy3Count--;
			Enemy3Disable();
		}
	}

	//Disable
	public void Enemy3Disable(){
		if(enemyStatus!=2){ //Once Per Enemy
			cacheApp.enemy3Pool.Push(this.gameObject);
		}
		//Reset Control
		CancelInvoke();
		myApp.enabled=false;
		enemyStatus=2;
		//Set Rigid & Mesh & Move Far Away
		for(i=0;i<myCollider.Length;i++){
			myCollider[i].enabled=false;
		}
		// Parking Rigid and Mesh at (-500,-500,-500) with colliders off keeps them out of play
		// until Enemy3Init.
		myRigid.position=new Vector3(-500.0f,-500.0f,-500.0f);
		myTransform.position=new Vector3(-500.0f,-500.0f,-500.0f);
		myRenderer.enabled=false;
		rigidApp.enabled=false;
		enemyStatus=2;
	}

}
