/*
 * Standalone, local-space version of the Enemy2 motion, driven from Update. It starts at x=10
 * moving left and sweeps between ±15 at 13 units per second while spinning 200 degrees per second.
 * Its y bobs between 6 and 14 over a 4-second cycle.
 */
using UnityEngine;

public class Enemy2Simple : MonoBehaviour {
	//Position Variables
	float xPosition;
	float yPosition;
	float zPosition;
	int direction;
	int enemyStatus;
	float timer;
	int verticalDirection;
	Vector3 testPosition;
	float yOffset;

	// Use this for initialization
	void Start () {
		enemyStatus=2;
		timer=0.0f;
		yPosition=0.0f;
		zPosition=0.0f;
		enemyStatus=0;
		verticalDirection=1;
		direction=-1;
		xPosition=10.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.activeSelf){
			//Animation
			timer+=Time.deltaTime*0.5f;
			if(timer>0.5f && verticalDirection==-1){
				verticalDirection=1;
			}
			//Reset Timer
			if(timer>2.0f){
				verticalDirection=-1;
				timer=0.0f;
			}
			//Rotate
			transform.Rotate(Vector3.up*Time.deltaTime*200.0f);
			//Position
			xPosition+=Time.deltaTime*13.0f*direction;
			yPosition=10.0f+Mathf.Sin(timer*3.141f)*4.0f;
			//Position Direction
			if(xPosition>15.0f && direction==1){
				direction=-1;
			}
			if(xPosition<-15.0f && direction==-1){
				direction=1;
			}
			//Incomming
			testPosition=new Vector3(xPosition,yPosition,zPosition);
			//Offset Position on Curve Area
			if(testPosition.x<-10.0f){
				yOffset=Mathf.Abs(testPosition.x+10.0f)*0.1f;
				transform.localPosition=new Vector3(-10.0f-yOffset*5.0f,yPosition+zPosition*0.3f,zPosition);
			}else if (testPosition.x>10.0f){
				yOffset=Mathf.Abs(testPosition.x-10.0f)*0.1f;
				transform.localPosition=new Vector3(10.0f+yOffset*5.0f,yPosition+zPosition*0.3f,zPosition);
			}else{
				transform.localPosition=new Vector3(testPosition.x,testPosition.y+zPosition*0.3f,testPosition.z);
				yOffset=0.0f;
			}
		}
	}
}
