/*
 * Reports middle-wheel contact to PlayerControl from this object's trigger. Any collider not
 * tagged CameraTrigger counts as ground. Platform colliders also set the middleTouchingPlatform
 * flag, and entering a platform records it as connectedPlatform.
 */
using UnityEngine;

//-----------------------------------------------------------------------
public class WheelMiddleCollision : MonoBehaviour {
    private PlayerControl playerApp;

    //-----------------------------------------------------------------------
	void Start () {
        playerApp = GameObject.Find("Player").GetComponent<PlayerControl>();
	}

    //-----------------------------------------------------------------------
    void OnTriggerStay(Collider other)
    {
        // This is set on every physics step of overlap, so it returns to true after another
        // collider's exit has cleared it.
        if (!other.CompareTag("CameraTrigger"))
        {
            playerApp.middleWheelTouchingGround = true;
        }

        if (other.CompareTag("Platform"))
        {
            playerApp.middleTouchingPlatform = true;
        }
    }

    //-----------------------------------------------------------------------
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Platform"))
        {
            playerApp.connectedPlatform = other.gameObject;
        }
    }

    //-----------------------------------------------------------------------
    void OnTriggerExit(Collider other)
    {
        if (!other.CompareTag("CameraTrigger"))
        {
            playerApp.middleWheelTouchingGround = false;
        }

        if (other.CompareTag("Platform"))
        {
            // The front and rear wheel scripts write the same flag, so an exit here clears it for
            // them as well.
            playerApp.middleTouchingPlatform = false;
        }
    }
}
