/*
 * Runs the child Bubbles particle effect only while this object is visible to a camera, and stops
 * it at start.
 */
using UnityEngine;

public class Bubbles : MonoBehaviour {

	// общие переменные
	private ParticleSystem bubbleParticles;

	// Функция, срабатывающая при запуске скрипта
	void Start () {    
		bubbleParticles = transform.FindChild ("Bubbles").GetComponent<ParticleSystem> ();

		bubbleParticles.Stop ();
	}

	void OnBecameVisible () {
		bubbleParticles.Play ();
	}

	void OnBecameInvisible () {
		bubbleParticles.Stop ();
	}

}
