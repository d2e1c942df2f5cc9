/*
 * A pooled enemy shot that falls under physics, rolls left along the ground after touching
 * terrain, and returns to the pool when it hits the player, a shield or a destructive object, or
 * after five seconds. state 0 means parked, 1 falling and 2 rolling. Init launches the shot and
 * Recycle parks it.
 */
using UnityEngine;

public class Enemy4ShotControl : MonoBehaviour {
    private CacheControl cacheApp;
    private Rigidbody myRigidbody;

    private int state;

    private Collider myCollider;
    private Renderer myRenderer;

    void Awake () {
        cacheApp = GameObject.Find("CacheHolder").GetComponent<CacheControl>();
        myRigidbody = GetComponent<Rigidbody>();
        myCollider = this.collider;
        myRenderer = this.renderer;

        state = 0;
    }

    public void Init (Vector3 pos) {
        myRigidbody.isKinematic = false;
        myRigidbody.position = pos;
        myCollider.enabled = true;
        myRenderer.enabled = true;
        state = 1;
        Invoke("SelfDestruct",5f);
        enabled = true;
    }
    
    void FixedUpdate () {
        if (state == 2) {
            // The spin follows speed, with its sign set against the x direction so the shot rolls:
            // at velocity (-5,0,0), angular z is +5.
            if (myRigidbody.velocity.x > 0)
            {
                myRigidbody.angularVelocity = new Vector3(0f, 0f, -rigidbody.velocity.magnitude);
            }
            else
            {
                myRigidbody.angularVelocity = new Vector3(0f, 0f, rigidbody.velocity.magnitude);
            }
        }
    }

    void OnCollisionEnter (Collision other)
    {
        if (state == 1 || state == 2) {
            if (other.gameObject.CompareTag("Player") || other.transform.CompareTag("Destructive") || other.gameObject.CompareTag("Shield"))
            {
                cacheApp.SpawnShotExplosion(transform.position);
                Recycle();
            }
            
            if (other.gameObject.CompareTag("Terrain") && state == 1)
            {
                state = 2;
                // Only the first terrain touch in state 1 starts the roll, so later terrain
                // contacts leave the current velocity alone.
                myRigidbody.velocity = Vector3.right * (-5);
            }
            
            if (other.gameObject.CompareTag("PlayerShot"))  {
                SoundControl.Play(SoundName.CLANG);
            }
        }
    }

    void SelfDestruct ()
    {
        cacheApp.SpawnShotExplosion(transform.position);
        Recycle();
    }



    public void Recycle() {
        CancelInvoke();
        // The state check keeps a second Recycle from pushing the same object onto the pool twice.
        if (state != 0) {
            cacheApp.enemy4ShotPool.Push(gameObject);
        }
        state = 0;
        enabled = false;
        myRigidbody.isKinematic = true;
        myCollider.enabled = false;
        myRenderer.enabled = false;
        myRigidbody.position = new Vector3(-500,-500,-500);
    }
}
