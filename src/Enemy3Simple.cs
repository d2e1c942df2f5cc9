/*
 * Standalone, local-space version of the Enemy3 step motion, driven from Update. z starts at 0, so
 * status becomes 1 on the first frame. It then alternates runs at 17 units per second to ±13 with
 * one-second vertical steps of about 2.5, spinning 200 degrees per second.
 */
using UnityEngine;

public class Enemy3Simple : MonoBehaviour {
	//Position Variables
	float xPosition;
	float yPosition;
	float zPosition;
	float yOffset;
	int xDirection;
	int yDirection;
	//Easings
	int moveState;
	int enemyStatus;
	//Temporary Variable
	GameObject player;
	GameObject cameraHolder;

	// Use this for initialization
	void Start () {
		player=GameObject.Find("FollowMe");
		cameraHolder=GameObject.Find("EnemyCamera");
		enemyStatus=2;
		yPosition=12.0f;
		zPosition=0.0f;
		yDirection=1;
		enemyStatus=0;
		yOffset=0.0f;
		moveState=0;
		xDirection=1;
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.activeSelf){
			//Rotate
			transform.Rotate(Vector3.up*Time.deltaTime*200.0f);
			//Incomming
			if(enemyStatus==0){
				zPosition-=Time.deltaTime*70.0f;
				if(zPosition<0.0f){
					enemyStatus=1;
					zPosition=0.0f;
				}
			}
			//Move X
			if(moveState==0){
				xPosition+=Time.deltaTime*17.0f*xDirection;
				transform.localPosition=new Vector3(xPosition,yPosition,zPosition);
				//Change Direction
				if(xPosition>13.0f && xDirection==1){
					xDirection=-1;
					moveState=1;
					yOffset=0.0f;
				}
				if(xPosition<-13.0f && xDirection==-1){
					xDirection=1;
					moveState=1;
					yOffset=0.0f;
				}
			}
			//Move Y
			if(moveState==1){
				yOffset+=Time.deltaTime;
				yPosition+=Time.deltaTime*yDirection*2.5f;
				if(xDirection==1){
					transform.localPosition=new Vector3(xPosition,yPosition,zPosition);
				}
				if(xDirection==-1){
					transform.localPosition=new Vector3(xPosition,yPosition,zPosition);
				}
				// y reverses only outside 9..14. From 12 climbing, y reaches about 14.5, then 12,
				// 9.5 and 7, then climbs again.
				if(yOffset>1.0f){
					yOffset=0.0f;
					moveState=0;
					if(yPosition<9.0f){
						yDirection=1;
					}
					if(yPosition>14.0f){
						yDirection=-1;
					}
				}
			}
		}
	}
}
