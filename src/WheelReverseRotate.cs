/*
 * Spins this object around its local Z axis in step with the player's speed. It turns one way
 * while the player moves right and the other way while moving left.
 */
using UnityEngine;

//-----------------------------------------------------------------------
public class WheelReverseRotate : MonoBehaviour {
    private PlayerControl playerApp;
    private float rotationVelocity;

    //-----------------------------------------------------------------------
    void Awake()
    {
        playerApp = GameObject.Find("Player").GetComponent<PlayerControl>();
    }

    //-----------------------------------------------------------------------
    void Start()
    {
        rotationVelocity = 65;
    }

	//-----------------------------------------------------------------------
    void Update()
    {
        // The spin factor is held at 65 while the front or rear wheel touches ground. Otherwise it
        // drops by 50 per second, reaching 0 after 1.3 s in the air.
        if(playerApp.frontWheelTouchingGround || playerApp.rearWheelTouchingGround)
            rotationVelocity = 65;
        else
            rotationVelocity -= Time.deltaTime * 50;

        if (rotationVelocity < 0)
            rotationVelocity = 0;

        // Degrees this frame are speed × deltaTime × factor: speed 10, deltaTime 0.02 and factor
        // 65 give 13, negative while moving right. Zero x velocity gives no turn.
        if (playerApp.playerRigidBody.velocity.x > 0)
            transform.Rotate(new Vector3(0, 0, -playerApp.playerRigidBody.velocity.magnitude * Time.deltaTime * rotationVelocity));

        if (playerApp.playerRigidBody.velocity.x < 0)
            transform.Rotate(new Vector3(0, 0, playerApp.playerRigidBody.velocity.magnitude * Time.deltaTime * rotationVelocity));
	}
}
