/*
 * A pooled enemy shot that drops under physics, rolls right after first touching terrain, and
 * returns to the pool when it hits the player, a shield or a destructive object, or when its
 * five-second timer ends. state is 0 while parked, 1 while falling and 2 while rolling. Init
 * launches the shot, and Recycle turns off physics, collider and renderer and parks it at
 * (-500,-500,-500).
 */
using UnityEngine;

public class Enemy5ShotControl : MonoBehaviour {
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
            if (myRigidbody.velocity.x > 0)
            {
                // Rolling right at velocity (5,0,0) gives an angular z of -5, so the spin matches
                // the direction of travel.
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
                myRigidbody.velocity = Vector3.right * 5;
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
        // This clears the pending SelfDestruct so that a recycled shot does not explode later
        // while pooled or reused.
        CancelInvoke();
        if (state != 0) {
            cacheApp.enemy5ShotPool.Push(gameObject);
        }
        state = 0;
        enabled = false;
        myRigidbody.isKinematic = true;
        myCollider.enabled = false;
        myRenderer.enabled = false;
        myRigidbody.position = new Vector3(-500,-500,-500);
    }
}
