/*
 * Drives an enemy that spins constantly, optionally bobs up and down, and fires a beam whose
 * particles and collider are switched by a small state machine in Update. Its tweens stay paused
 * and the beam stays hidden while it is off camera, and the visibility callbacks resume them. A
 * hit from a player shot plays an explosion, hides the enemy and stops its updates.
 */
using UnityEngine;
using DG.Tweening;

public class Enemy8Control : MonoBehaviour 
{
	private Rigidbody myRigidbody;
	
	public float moveDistance;
	public float moveTime;
	
	public float beamTimeOn;
	public float beamTimeOff;
	public float beamDelay;

	private float beamDelayTimer;
	private float beamTimeOnTimer;
	private float beamTimeOffTimer;
	
	private CacheControl cacheApp;
	
	private ParticleSystem beamParticles;
	private Collider beamCollider;
	
	/// <summary>
	/// Beam cycle: 0 waits out beamDelay, 1 is beam on, 2 is beam off, and 5 is beam always on with
	/// no cycling.
	/// </summary>
	private int state;
	
	/// <summary>
	/// True while off camera; the timers keep running, but the beam is never switched on while this
	/// is set.
	/// </summary>
	bool sleeping;
	
	Collider myCollider;
	Renderer myRenderer;
	
	void Awake()
	{
		myRigidbody = GetComponent<Rigidbody>();
		beamParticles = transform.FindChild("Particles").GetComponent<ParticleSystem>();
		beamCollider = transform.FindChild("Particles").GetComponent<Collider>();
		cacheApp = GameObject.Find("CacheHolder").GetComponent<CacheControl>();
		myCollider = transform.FindChild("Collider").GetComponent<Collider>();
		myRenderer = GetComponent<Renderer>();
	}

	// Use this for initialization
	void Start () 
	{
		sleeping = true;
		
		//If no beam times are set, the beam stays on permanently.
		if(beamTimeOn != 0 || beamTimeOff != 0)
		{	
			//Start in a beam off
			BeamDisable();
		}
		else
		{
			// State 5 skips all of Update's cycling; the beam is switched on only by
			// OnBecameVisible.
			state = 5;
			BeamDisable();
		}
		
		beamDelayTimer = beamDelay;
		
		//Movement Tween for rotation
		myRigidbody.DORotate(new Vector3(0, 360, 0), 0.75f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1).SetUpdate(UpdateType.Fixed);
	
		
		//Movement Tween only set if all the data is present
		if(moveTime != 0 && moveDistance != 0)
		{
			// SetRelative with Yoyo loops makes it rise by moveDistance and return, for example 2
			// units up over moveTime seconds, then 2 units back down.
			myRigidbody.DOMove(new Vector3(0, moveDistance, 0), moveTime).SetRelative().SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo).SetUpdate(UpdateType.Fixed);
		}
		
		// Pauses both tweens until OnBecameVisible plays them.
		myRigidbody.DOPause();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(state != 5)
		{
			if(state == 0)
			{
				beamDelayTimer -= Time.deltaTime;
				
				if(beamDelayTimer < 0)
				{
					if(!sleeping)
					{
						BeamEnable();
					}
					// Moves to state 1 even while asleep, so OnBecameVisible switches the beam on
					// later.
					state = 1;
				}
			}

			else if(state == 1)
			{
				beamTimeOnTimer += Time.deltaTime;
				
				if(beamTimeOnTimer > beamTimeOn)
				{
					BeamDisable();
					beamTimeOnTimer = 0;
					state = 2;
				}
			}
			
			else if(state == 2)
			{
				beamTimeOffTimer += Time.deltaTime;
				
				if(beamTimeOffTimer > beamTimeOff)
				{
					if(!sleeping)
					{
						BeamEnable();
					}
					beamTimeOffTimer = 0;	
					state = 1;
				}
			}
		}
	}
	
	private void BeamDisable()
	{
		beamParticles.renderer.enabled = false;
		beamParticles.Stop();
		beamCollider.enabled = false;
	}
	
	private void BeamEnable()
	{
		//Make the beam visible and allow it to kill.
		beamParticles.renderer.enabled = true;
		beamParticles.Play();
		beamCollider.enabled = true;
	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.CompareTag("PlayerShot"))
		{
			SoundControl.PlayRandomExplosion();
			cacheApp.SpawnEnemy8Explosion(myRigidbody.position);
			
			BeamDisable();
			myCollider.enabled = false;
			myRenderer.enabled = false;
			myRigidbody.DOPause();
			// Stops Update, so the beam cycle halts.
			enabled = false;
		}
	}
	
	void OnBecameInvisible()
	{	
		sleeping = true;
		
		BeamDisable();
		
		myRigidbody.DOPause();
	}
	
	void OnBecameVisible()
	{
		sleeping = false;
		
		myRigidbody.DOPlay();
		
		// In state 2 the beam stays off until the next on phase.
		if(state == 1 || state == 5)
		{
			BeamEnable();
		}
	}
}
