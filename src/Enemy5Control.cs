/*
 * A floating enemy that bobs and sways while visible, drops a spinning shot every four seconds
 * from its first sighting unless shotDisabled is set, and goes dark when hit. Start builds a
 * relative bob and a relative sway and pauses them; the visibility callbacks then play and pause
 * them. A player shot, the player or a destructive object sets enemyStatus to 1, cancels firing
 * and hides every collider and renderer under the parent.
 */
using UnityEngine;
using DG.Tweening;

public class Enemy5Control : MonoBehaviour {
    private CacheControl cacheApp;
    private GameObject enemyShot;
    private int enemyStatus;
    private Rigidbody myRigidbody;
    private bool firing;
    private Collider[] myCollider;
    private Renderer[] myRenderer;

    public bool shotDisabled;

    private int i;

    void Awake () {
        myRigidbody = GetComponent<Rigidbody>();
        myCollider = this.transform.parent.GetComponentsInChildren< Collider>();
        myRenderer = this.transform.parent.GetComponentsInChildren<Renderer>();

        cacheApp = GameObject.Find("CacheHolder").GetComponent<CacheControl>();

    }
 
    void Start () {
        enemyStatus = 0;
        firing = false;
        myRigidbody.DOMove(new Vector3(0,.5f,0f), 1).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo).SetRelative().SetUpdate(UpdateType.Fixed);
        // SetRelative makes the sway add (10,10,10) to the starting rotation and then swing back,
        // 1.6 seconds each way.
        myRigidbody.DORotate(new Vector3(10,10,10), 1.6f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo).SetRelative().SetUpdate(UpdateType.Fixed);
        myRigidbody.DOPause();
    }

    void FireShot () {
        if (this.renderer.isVisible)
        {
            SoundControl.Play(SoundName.MINECANCEL);
            enemyShot = cacheApp.SpawnEnemy5Shot(new Vector3(myRigidbody.position.x,myRigidbody.position.y-1.25f,0));
            enemyShot.rigidbody.angularVelocity = new Vector3(0f, 0f, -15f);
        }
    }

    void OnCollisionEnter (Collision other)
    {
        if (enemyStatus != 1)
        {
            if (other.gameObject.CompareTag("PlayerShot") || other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Destructive"))
            {
                
                enemyStatus = 1;
                CancelInvoke();

                // A collision with the player itself disables the enemy silently, with no
                // explosion or sound.
                if (!other.gameObject.CompareTag("Player"))
                {
                    SoundControl.PlayRandomExplosion();
                    cacheApp.SpawnEnemy5Explosion(myRigidbody.position);
                }
                
                for (i=0; i < myCollider.Length; i++) {
                    myCollider[i].enabled = false;
                }

                for (i = 0; i < myRenderer.Length; i++) {
                    myRenderer[i].enabled = false;
                }

                myRigidbody.DOPause();

            }
        }
    }

    void OnBecameVisible() {
        myRigidbody.DOPlay();
        // firing is never cleared, so repeated visibility does not stack repeating invokes.
        if (!firing && !shotDisabled) {
            InvokeRepeating("FireShot",0.01f,4f);
            firing = true;
        }
    }
    
    void OnBecameInvisible() {
        myRigidbody.DOPause();
    }
    
}
