/*
 * Copies the position and rotation of the object named Player onto this rigidbody at every physics
 * step.
 */
using UnityEngine;

public class PlayerColliderExtra : MonoBehaviour {
	private Transform playerTransform;
	private Rigidbody myRigidbody;

	void Awake () {
		playerTransform = GameObject.Find ("Player").GetComponent <Transform>();
		myRigidbody = GetComponent <Rigidbody>();
	}

	void FixedUpdate () {
		// Move collider with player model.
		myRigidbody.position = playerTransform.position;
		myRigidbody.rotation = playerTransform.rotation;
	}
}
