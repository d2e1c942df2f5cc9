/*
 * A display-only saucer that slides back and forth at a fixed height and shows its beam particles
 * on a timer, with no collision handling, pooling or sound. Start places it at (15,-9,0) in the
 * sliding state. FixedUpdate then cycles through sliding, charging and beaming, moving the
 * transform directly.
 */
using UnityEngine;

public class Enemy7Simple : MonoBehaviour {
	private float xPosition;
	private float yPosition;
	private float zPosition;
	private float xIncrement;	
	private float speed;
	private int direction;
	public int state;
	private float shotTimer;
	public LayerMask groundMask;
	private float spin;
	
	
	private Renderer myRenderer;
	private ParticleSystem myParticles;
	private Transform myTransform;
	
	void Awake () {
		myRenderer = GetComponent<Renderer>();
		speed = 10f;
		state = 0;
		myParticles = this.transform.FindChild("Particles").GetComponent<ParticleSystem>();
		myTransform = GetComponent<Transform>();
	}
	
	public void Start () {
		yPosition = -9;
		zPosition = 0f;
		shotTimer = 0f;
		direction = -1;
		xPosition = 15f;
		xIncrement = 0f;
		shotTimer = 0f;
		myParticles.Play();
		myParticles.renderer.enabled = false;
		state = 2;
		myTransform.position = new Vector3(xPosition,yPosition,zPosition);
		myRenderer.enabled = true;
		MaterialControl.ActivateMaterialFlash();
	}
	
	void FixedUpdate () {
		if (state != 0) {
			
			spin += Time.deltaTime * 300;
			if (spin > 360){
				spin = 0;
			}
			myTransform.rotation = Quaternion.Euler(new Vector3(0, spin, 0));
			if (state == 2) {
				
				xPosition += Time.deltaTime * speed * direction;
				xIncrement += Time.deltaTime * speed;
				// The saucer reverses past x = ±15. Since xIncrement counts distance only, every 7
				// units of travel (about 0.7 seconds at speed 10) starts a 0.8-second charge and
				// then a one-second beam.
				if (xPosition > 15 && direction == 1)
				{
					direction = -1;
				}
				if (xPosition < -15 && direction == -1)
				{
					direction = 1;
				}
				
				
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
				}
			}
			
			if(state == 4) {
				shotTimer += Time.deltaTime;
				if (shotTimer > 1f) {
					state = 2;
					shotTimer = 0f;
					myParticles.renderer.enabled = false;
				}
			}
			
			// state is public, so setting it to 5 from outside shows the beam at once and skips
			// the charge.
			if(state == 5) {
				state = 4;
				myParticles.renderer.enabled = true;
				shotTimer = 0f;
			}
			myTransform.position = new Vector3(xPosition,yPosition,zPosition);
		}
	}
}
