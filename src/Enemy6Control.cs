/*
 * A missile enemy that, once seen, rises, turns and then dives while steering its x toward the
 * object named Shot2Offset. Start builds four tweens tagged with this transform and pauses them,
 * and OnBecameVisible plays them all together. The tweens drive the enemyY and enemyZ fields and
 * the rigidbody rotation. FixedUpdate applies enemyY, enemyZ and a smoothed x only in status 2.
 * enemyStatus goes from 0 (unseen) to 1 (seen), 2 (launched) and 3 (destroyed).
 */
using UnityEngine;
using DG.Tweening;

public class Enemy6Control : MonoBehaviour {
    private CacheControl cacheApp;
    private int enemyStatus;
    private Transform myTransform;
    private Rigidbody myRigidbody;
    private float dampSpeed = 0.0f;
    private Transform missileTarget;
    private float enemyY;
    private float enemyZ;

    private int i;
    private Collider[] myCollider;
    private Renderer myRenderer;

    void Awake () {
        cacheApp = GameObject.Find("CacheHolder").GetComponent<CacheControl>();
        myTransform = GetComponent<Transform>();
        myRigidbody = GetComponent<Rigidbody>();
        missileTarget = GameObject.Find("Shot2Offset").transform;
        myCollider = GetComponentsInChildren<Collider>();
        myRenderer = this.renderer;

    }
    
    // Use this for initialization
    void Start () {
        enemyStatus = 0;  

        enemyY = myTransform.position.y;
        enemyZ = myTransform.position.z;
        // After a one-second delay, enemyY climbs 14 over 0.9 seconds. The start of this tween
        // runs AfterLaunch, which enables movement.
        DOTween.To( ()=> enemyY, y => enemyY = y, 14f, .9f).SetEase(Ease.OutQuad).SetRelative(true).OnStart( AfterLaunch).SetDelay(1f).SetUpdate(UpdateType.Fixed).SetId (this.transform);
        // From 2.4 seconds on, the dive lowers enemyY by 100 at a speed of 43, easing in.
        DOTween.To( ()=> enemyY, y => enemyY = y, -100f, 43).SetEase(Ease.InQuad).SetRelative(true).SetSpeedBased(true).SetDelay(2.4f).SetUpdate(UpdateType.Fixed).SetId(this.transform);
        DOTween.To( ()=> enemyZ, z => enemyZ = z, 0f,1.6f).SetEase(Ease.Linear).SetDelay(1).SetRelative(false).SetUpdate(UpdateType.Fixed).SetId(this.transform);
        myRigidbody.DORotate(new Vector3(0,180,180), 1.8f).SetEase(Ease.InOutQuad).SetRelative().SetDelay(1).SetUpdate(UpdateType.Fixed).SetId(this.transform);
        DOTween.Pause(this.transform);
    }

    void OnTriggerEnter (Collider other)   {
        if (enemyStatus == 1 || enemyStatus == 2)
        {
            if (!other.gameObject.CompareTag("Explosions"))
            {
                enemyStatus = 3;
                if (!other.gameObject.CompareTag("Player"))
                {
                    SoundControl.PlayRandomExplosion();
                    cacheApp.SpawnEnemy6Explosion(myTransform.position);
                }
                
                for (i=0; i < myCollider.Length; i++) {
                    myCollider[i].enabled = false;
                }
                myRenderer.enabled = false;
            }
        }
    }
    
    void FixedUpdate () {
        if (enemyStatus == 2) {
            // The smoothing time is z / ((18 - z) * 2), so it shrinks as z falls: z = 10 gives
            // 0.625 and z = 6 gives 0.25, tightening the chase toward the target.
            myRigidbody.MovePosition(new Vector3(Mathf.SmoothDamp(myRigidbody.position.x, missileTarget.position.x, ref dampSpeed, (myRigidbody.position.z) / (0f + (-myRigidbody.position.z + 18) * 2)), enemyY, enemyZ));
        }
    }
    
    void OnBecameVisible() {
        if (enemyStatus == 0) {
            enemyStatus = 1;
            dampSpeed = 0.0f;
            DOTween.Play(this.transform);
        }      
    }

    void AfterLaunch () {
        enemyStatus = 2;
        SoundControl.Play (SoundName.SUPERMISSILE);
    }
}
