/*
 * Each physics step, moves this body to the Mesh sibling's position; a trigger contact with a
 * PlayerShot-tagged collider makes the parent's Enemy2Control explode.
 */
using UnityEngine;

public class Enemy2Rigid : MonoBehaviour {
	Transform meshTransform;
	Rigidbody myRigidbody;
	Enemy2Control enemy2App;

	//Constructor
	void Awake () {
		meshTransform=transform.parent.transform.FindChild("Mesh");
		myRigidbody=GetComponent<Rigidbody>();
		enemy2App=transform.parent.gameObject.GetComponent<Enemy2Control>();
	}
	
	//Update is called once per frame
	void FixedUpdate () {
		myRigidbody.position=meshTransform.position;
	}

	//Collider
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("PlayerShot")){
			enemy2App.Enemy2Explode();
		}
	}
}
