/*
 * Standalone enemy animated in local space from Update. Start sets speed to 10 and InitEnemy1
 * places it at (0,4,0) moving right. Each frame it rocks through a wobble tilt, spins on y, sweeps
 * x between ±15 and bends the path outward and downward beyond ±10.
 */
using UnityEngine;

public class Enemy1Simple : MonoBehaviour {
	//Position Variables
	float xPosition;
	float yPosition;
	float zPosition;
	float yOffset;
	//Motion
	float speed;
	int direction;
	int enemyStatus;
	//Wobble
	int wobbleDirection;
	float wobble;
	//Spin
	float spin;
	//Temporary Variable
	GameObject player;
	GameObject cameraHolder;
	Vector3 testPosition;
	
	//Constructor
	void Start () {
		player=GameObject.Find("FollowMe");
		enemyStatus=2;
		cameraHolder=GameObject.Find("EnemyCamera");
		speed=5.0f*2.0f;
		wobbleDirection=1;
		//Initialization
		InitEnemy1();
	}

	//Other Method
	void InitEnemy1(){
		yPosition=4.0f;
		zPosition=0.0f;
		xPosition=0.0f;
		direction=1;
		enemyStatus=1;
		//position
		transform.localPosition=new Vector3(xPosition,yPosition,zPosition);
	}
	
	//Update is called once per frame
	void Update () {
		//Animation of Wobble
		wobble+=Time.deltaTime*wobbleDirection;
		//Animation of spin
		spin+=Time.deltaTime*100.0f;
		// Spin wraps to 0 just past 360 instead of subtracting 360, so the overshoot of that frame
		// is dropped.
		if(spin>360.0f){
			spin=0.0f;
		}
		// Wobble swings between about -0.65 and 0.65, overshooting by up to one frame's deltaTime
		// before flipping. That gives a tilt of up to about 9.75 degrees on x and 6.5 on z.
		if(wobble>0.65f){
			wobbleDirection=-1;
		}
		if(wobble<-0.65f){
			wobbleDirection=1;
		}
		transform.localEulerAngles=new Vector3(wobble*15.0f,spin,wobble*10.0f);
		//Motion
		xPosition+=Time.deltaTime*speed*direction;
		//Direction
		if(xPosition>15.0f && direction==1){
			direction=-1;
		}
		if(xPosition<-15.0f && direction==-1){
			direction=1;
		}
		testPosition=new Vector3(xPosition,yPosition,zPosition);
		//Offset Position on Curve Area
		if(testPosition.x<-10.0f){
			yOffset=Mathf.Abs(testPosition.x+10.0f)*0.1f;
			transform.localPosition=new Vector3(-10.0f-yOffset*5.0f,yPosition-yOffset*2.0f+zPosition*0.3f,zPosition);
		}else if (testPosition.x>10.0f){
			yOffset=Mathf.Abs(testPosition.x-10.0f)*0.1f;
			transform.localPosition=new Vector3(10.0f+yOffset*5.0f,yPosition-yOffset*2.0f+zPosition*0.3f,zPosition);
		}else{
			transform.localPosition=new Vector3(testPosition.x,testPosition.y+zPosition*0.3f,testPosition.z);
			yOffset=0.0f;
		}
	}
}
