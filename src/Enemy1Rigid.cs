/*
 * Every physics step, moves the collider rigidbody to where the UFO mesh is drawn. A trigger
 * contact with a "PlayerShot" object makes the parent controller explode the UFO.
 */
using UnityEngine;

public class Enemy1Rigid : MonoBehaviour {
	
	private Transform meshTransform;
	private Rigidbody myRigidbody;
	private Enemy1Control enemy1App;
	
	////////////////////////////////////////////////////////////////////////////									

	void Awake() {
		meshTransform = transform.parent.transform.FindChild("Mesh");
		myRigidbody = GetComponent<Rigidbody>();	
		enemy1App = transform.parent.gameObject.GetComponent<Enemy1Control>();
	}
	
	////////////////////////////////////////////////////////////////////////////			

	void FixedUpdate () {
		// The mesh is placed in LateUpdate, so the collider matches its previous frame's position.
		myRigidbody.position = meshTransform.position;
	}	
	
	////////////////////////////////////////////////////////////////////////////				

	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("PlayerShot")) {
			enemy1App.Enemy1Explode();
		}
	}		
}
