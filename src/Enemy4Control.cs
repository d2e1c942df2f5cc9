/*
 * A floating enemy that bobs and sways while on screen, fires a spinning shot every four seconds
 * once first seen, and switches itself off when hit. Awake caches the spawner, the rigidbody, and
 * every collider and renderer under the parent. Start builds looping tweens and pauses them, and
 * the visibility callbacks resume and pause them. A hit sets enemyStatus to 1, which stops the
 * repeating fire and blocks any further hit handling.
 */
using UnityEngine;
using DG.Tweening;

public class Enemy4Control : MonoBehaviour {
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
        cacheApp = GameObject.Find("CacheHolder").GetComponent<CacheControl>();
        myRigidbody = GetComponent<Rigidbody>();
        firing = false;
        // These are read from the parent so that sibling parts are switched off together on death.
        // The object needs a parent, or this line throws.
        myCollider = this.transform.parent.GetComponentsInChildren< Collider>();
        myRenderer = this.transform.parent.GetComponentsInChildren<Renderer>();
    }
    
    // Use this for initialization
    void Start () {
        enemyStatus = 0;

        // The bob moves 0.5 up from the start and back, one second each way. The rotation swings
        // to an absolute (10,10,10) and back. Both loop forever and stay paused until the enemy is
        // seen.
        myRigidbody.DOMove(new Vector3(0, .5f, 0), 1).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo).SetRelative().SetUpdate(UpdateType.Fixed);
        myRigidbody.DORotate(new Vector3(10, 10, 10), 1.6f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo).SetUpdate(UpdateType.Fixed);
        myRigidbody.DOPause();

    }
    
    void FireShot () {
        // The repeating invoke keeps running while the enemy is off screen, so this check is what
        // prevents unseen shots.
        if (this.renderer.isVisible)
        {
            SoundControl.Play(SoundName.MINECANCEL);
            enemyShot = cacheApp.SpawnEnemy4Shot(new Vector3(myRigidbody.position.x,myRigidbody.position.y-1.25f,0));
            enemyShot.rigidbody.angularVelocity = new Vector3(0f, 0f, 15f);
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

                    if (!other.gameObject.CompareTag("Player"))
                    {
                        SoundControl.PlayRandomExplosion();
                        cacheApp.SpawnEnemy4Explosion(myRigidbody.position);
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
        if (!firing && !shotDisabled) {
            InvokeRepeating("FireShot",0.01f,4f);
            firing = true;
        }
    }
    
    void OnBecameInvisible() {
        myRigidbody.DOPause();
    }
}
