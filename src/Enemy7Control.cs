/*
 * A pooled flying saucer that flies in from far away and then alternates between sliding sideways
 * and firing a beam, positioned relative to the game controller's shot2Offset. Enemy7Init resets
 * it and starts the approach, and FixedUpdate runs the state machine each physics step. A player
 * shot during GameState.STAGE explodes it, which lowers enemy7Count and parks it back in the pool.
 * state 0 is inactive, 1 approaching, 2 sliding, 3 charging, 4 beaming, and 5 a one-step switch
 * into the beam.
 */
using UnityEngine;

public class Enemy7Control : MonoBehaviour {
    private float xPosition;
    private float yPosition;
    private float zPosition;
    private float xIncrement;
    private float speed;
    private int direction;
    public int state;
    private float shotTimer;
    private CacheControl cacheApp;
    private UFOSpawnControl ufoApp;
    public LayerMask groundMask;
    private GameControl gameApp;
    private float spin;

    private int enemyLayerInt;
    private Rigidbody myRigidbody;
    private Collider[] myCollider;
    private Renderer myRenderer;

    private int i;

    private ParticleSystem myParticles;
    private Collider beamCollider;
    private Enemy7Control myApp;

    private float yVel;
    private float yDest;

    void Awake () {
        myRigidbody = GetComponent<Rigidbody>();
        myCollider = GetComponents<Collider>();
        beamCollider = this.transform.FindChild("Particles").GetComponent<Collider>();
        myRenderer = GetComponent<Renderer>();
        cacheApp = GameObject.Find("CacheHolder").GetComponent<CacheControl>();
        ufoApp = GameObject.Find("UFOSpawn").GetComponent<UFOSpawnControl>();
        gameApp = GameObject.Find("GameHolder").GetComponent<GameControl>();

        speed = 10f;
        state = 0;
        
        enemyLayerInt = LayerMask.NameToLayer("Enemy");

        myParticles = this.transform.FindChild("Particles").GetComponent<ParticleSystem>();

        myApp = GetComponent<Enemy7Control>();

    }

    public void Enemy7Init () {
        // The saucer starts on layer 0 so it stays off the Enemy layer while far away; FixedUpdate
        // moves it to Enemy below z 32.
        gameObject.layer = 0;

        yPosition = 10.1f;
        zPosition = 500f;
        shotTimer = 0f;
        direction = -1;
        xPosition = 21.01f;
        xIncrement = 0f;
        shotTimer = 0f;
        beamCollider.enabled = false;
        for (i=0; i < myCollider.Length; i++)
        {
            myCollider[i].enabled = true;
        }                  
        myParticles.Play();
        myParticles.renderer.enabled = false;
        state = 1;
        myRigidbody.position = new Vector3(xPosition + gameApp.shot2Offset.position.x + .7f,yPosition+gameApp.playerTransform.position.y,zPosition);
        myApp.enabled = true;
        myRenderer.enabled = true;
    }
    
    void FixedUpdate () {
        if (state != 0) {
            
            spin += Time.deltaTime * 300;
            if (spin > 360){
                spin = 0;
            }
            myRigidbody.MoveRotation(Quaternion.Euler(new Vector3(0, spin, 0)));
            if (state == 1)
            {
                // Approach speed scales with distance as 30 * (z/50 + 1): at z 500 that is 330
                // units per second, and at z 50 only 60.
                zPosition -= Time.deltaTime * 30f*((zPosition/50)+1);
                if (zPosition < 32 && gameObject.layer != enemyLayerInt) {
                    gameObject.layer = enemyLayerInt;
                }
                if (zPosition < 0) {
                    state = 5;
                    zPosition = 0;
                }
            }
            // The blocks run in order within one step, so a change falls into the next block at
            // once. Going from 2 to 3 adds this step's time to shotTimer, and going from 3 to 4
            // restarts the timer counting from this step.
            if (state == 2) {
              
                    xPosition += Time.deltaTime * speed * direction;
                    xIncrement += Time.deltaTime * speed;
                    if (xPosition > 21 && direction == 1)
                    {
                        direction = -1;
                    }
                    if (xPosition < -21 && direction == -1)
                    {
                        direction = 1;
                    }
                   
                
                // xIncrement counts distance regardless of direction; at speed 10, more than 7
                // units is roughly 0.7 seconds of sliding.
                if (xIncrement > 7)
                {
                    state = 3;
                    xIncrement = 0f;
                }
            }

            if (state == 3) {
                shotTimer += Time.deltaTime;
                if (shotTimer > .8f) {
                    state = 4;
                    shotTimer = 0f;
                    myParticles.renderer.enabled = true;
                    beamCollider.enabled = true;
                    SoundControl.BeamSoundOn();
                }
            }

            if(state == 4) {
                shotTimer += Time.deltaTime;
                if (shotTimer > 1f) {
                    state = 2;
                    shotTimer = 0f;
                    myParticles.renderer.enabled = false;
                    beamCollider.enabled = false;
                    SoundControl.BeamSoundOff();
                }
            }

            // This state is reached only from the approach, within the same step, and turns the
            // beam on at once with no 0.8-second charge.
            if(state == 5) {
              state = 4;
              myParticles.renderer.enabled = true;
              beamCollider.enabled = true;
              SoundControl.BeamSoundOn();
              shotTimer = 0f;
            }

            // During the approach, y follows the target exactly. Afterward it eases toward the
            // target with a 0.05-second smoothing time, and yVel carries the damping speed between
            // steps.
            if (state == 1) {
                yDest = yPosition + gameApp.shot2Offset.position.y;
            } else {
                yDest = Mathf.SmoothDamp(yDest, yPosition + gameApp.shot2Offset.position.y, ref yVel, .05f);
            }
            // Adding z/5 lifts the saucer while it is far away, by 100 units at z 500, and it
            // settles to the target height as z reaches 0.
            myRigidbody.MovePosition(new Vector3(xPosition + gameApp.shot2Offset.position.x+.7f,yDest + zPosition/5,zPosition));
        }
    }

    void OnTriggerEnter (Collider other) {
        if (other.CompareTag("PlayerShot") && gameApp.gameState == GameState.STAGE)
        {
            Enemy7Explode();
        }
    
    }
    
    public void Enemy7Explode () {
      // The state check keeps a repeat call from counting the same saucer twice in enemy7Count.
      if (state != 0) {
        SoundControl.PlayRandomExplosion();
        cacheApp.SpawnEnemy7Explosion(myRigidbody.position);
        ufoApp.enemy7Count -= 1;
        Enemy7Disable();
      }
    }
    public void Enemy7Disable () {
        myApp.enabled = false;
        // Pushing only from a live state keeps a repeat call from pooling the object twice; the
        // beam sound is stopped only if it was left on in state 4.
        if (state != 0) {
            cacheApp.enemy7Pool.Push(gameObject);
        }
        if (state == 4) {
            SoundControl.BeamSoundOff();
        }
        state = 0;
        for (i=0; i < myCollider.Length; i++)
        {
            myCollider[i].enabled = false;
        }
        beamCollider.enabled = false;
        myParticles.Stop();
        myParticles.renderer.enabled = false;
        myRigidbody.position = new Vector3(-500,-500,-500);
        myRenderer.enabled = false;

    }
 }
