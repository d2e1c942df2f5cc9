/*
 * Each physics step, moves this rigidbody to 5 units above the object named Player in y, with z
 * fixed at 0.
 */
using UnityEngine;

public class PlayerShield : MonoBehaviour
{
	private Transform playerTransform;
	private Rigidbody myRigidbody;
	
	void Awake()
	{
		playerTransform = GameObject.Find("Player").GetComponent<Transform>();
		myRigidbody = GetComponent<Rigidbody>();
	}
	
	void FixedUpdate()
	{
		// MovePosition lets the physics engine move the body instead of the transform being set
		// directly.
		myRigidbody.MovePosition(new Vector3(playerTransform.position.x, playerTransform.position.y + 5f, 0f));
	}
}
