/*
 * Destroys the player when this wheel collides with an object tagged GroundEnemy or Destructive.
 * Nothing happens while the Player object is inactive or in god mode.
 */
using UnityEngine;

//-----------------------------------------------------------------------
public class WheelControl : MonoBehaviour {
    private PlayerControl playerApp;
    private GameObject player;

    //-----------------------------------------------------------------------
    private void Awake()
    {
        playerApp = GameObject.Find("Player").GetComponent<PlayerControl>();
        player = GameObject.Find("Player");
    }

    //-----------------------------------------------------------------------
    void OnCollisionEnter(Collision other)
    {
        // Once the Player object is inactive, further collisions do not destroy it again.
        if (player.activeSelf && !playerApp.godMode)
        {
            if (other.transform.CompareTag("GroundEnemy") || other.transform.CompareTag("Destructive"))
            {
                playerApp.PlayerDestruction();
            }
        }
    }
}
