using UnityEngine;

//-----------------------------------------------------------------------
public class WheelRearCollision : MonoBehaviour {
    private PlayerControl playerApp;

    //-----------------------------------------------------------------------
	void Start () {
        playerApp = GameObject.Find("Player").GetComponent<PlayerControl>();
	}

    //-----------------------------------------------------------------------
    void OnTriggerStay(Collider owner)
    {
        // Every trigger except a camera trigger counts as ground for the rear wheel while it
        // overlaps.
        if (!owner.CompareTag("CameraTrigger"))
        {
            playerApp.rearWheelTouchingGround = true;
        }

        // The front and middle wheels write this same flag, so the latest touch or exit by any
        // wheel wins.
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
        // Any exit clears the flag. OnTriggerStay restores it on the next step if another trigger
        // is still overlapped.
        if (!owner.CompareTag("CameraTrigger"))
        {
            playerApp.rearWheelTouchingGround = false;
        }

        if (owner.CompareTag("Platform"))
        {
            playerApp.middleTouchingPlatform = false;
        }
    }
}
