/*
 * Keeps PlayerControl.jumpWheelTouchingGround true while this trigger overlaps any collider not
 * tagged CameraTrigger, and clears it when one leaves.
 */
using UnityEngine;

//-----------------------------------------------------------------------
public class WheelJumpCollision : MonoBehaviour {

    private PlayerControl playerApp;

    //-----------------------------------------------------------------------
    void Start()
    {
        playerApp = GameObject.Find("Player").GetComponent<PlayerControl>();
    }

    //-----------------------------------------------------------------------
    void OnTriggerStay(Collider other)
    {
        // Restated on every physics step, so after one exit it returns to true while another
        // collider still overlaps.
        if (!other.CompareTag("CameraTrigger"))
        {
            playerApp.jumpWheelTouchingGround = true;
        }
    }

    //-----------------------------------------------------------------------
    void OnTriggerExit(Collider other)
    {
        if (!other.CompareTag("CameraTrigger"))
        {
            playerApp.jumpWheelTouchingGround = false;
        }
    }
}
