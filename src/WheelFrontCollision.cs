using UnityEngine;

//-----------------------------------------------------------------------
public class WheelFrontCollision : MonoBehaviour {
    private PlayerControl playerApp;

    //-----------------------------------------------------------------------
	void Start () {
        playerApp = GameObject.Find("Player").GetComponent<PlayerControl>();
	}

    //-----------------------------------------------------------------------
    void OnTriggerStay(Collider owner)
    {
        // Any trigger except a camera trigger counts as ground while this wheel stays inside it.
        if (!owner.CompareTag("CameraTrigger"))
        {
            playerApp.frontWheelTouchingGround = true;
        }

        // The middle and rear wheels share middleTouchingPlatform, so any of them on a platform
        // sets it and any of them leaving one clears it.
        if (owner.CompareTag("Platform"))
        {
            playerApp.middleTouchingPlatform = true;
        }
    }

    //-----------------------------------------------------------------------
    void OnTriggerEnter(Collider owner)
    {
        // The platform most recently entered by any wheel becomes the connected platform.
        if (owner.CompareTag("Platform"))
        {
            playerApp.connectedPlatform = owner.gameObject;
        }
    }

    //-----------------------------------------------------------------------
    void OnTriggerExit(Collider owner)
    {
        // Leaving one trigger clears the flag even if the wheel is still in another. The next
        // OnTriggerStay sets it again.
        if (!owner.CompareTag("CameraTrigger"))
        {
            playerApp.frontWheelTouchingGround = false;
        }

        if (owner.CompareTag("Platform"))
        {
            playerApp.middleTouchingPlatform = false;
        }
    }
}
