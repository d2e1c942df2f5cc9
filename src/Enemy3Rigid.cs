using UnityEngine;

public class Enemy3Rigid : MonoBehaviour {
	Transform meshTransform;
	Rigidbody myRigidbody;
	Enemy3Control enemy3App;
	// Use this for initialization
	void Awake () {
		meshTransform=transform.parent.transform.FindChild("Mesh");
		myRigidbody=GetComponent<Rigidbody>();
		enemy3App=transform.parent.gameObject.GetComponent<Enemy3Control>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Rigid copies the mesh position each physics step so hits match the drawn saucer.
		myRigidbody.position=meshTransform.position;
	}

	//Collider
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("PlayerShot")){
			enemy3App.Enemy3Explode();
		}
	}
}
