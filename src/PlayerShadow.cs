/*
 * Keeps this object placed 10 units above the object named Player in y, with z forced to 0.
 */
using UnityEngine;

public class PlayerShadow : MonoBehaviour
{
	private Transform playerTransform;
	private Transform myTransform;
	
	void Awake()
	{
		playerTransform = GameObject.Find("Player").GetComponent<Transform>();
		myTransform = GetComponent<Transform>();
	}
	
	/// <summary>
	/// LateUpdate runs after Update, so it reads the player's position for this frame.
	/// </summary>
	void LateUpdate()
	{
		myTransform.position = new Vector3(playerTransform.position.x, playerTransform.position.y + 10f, 0f);
	}
}
