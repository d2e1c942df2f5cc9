/*
 * Holds a block still until a wheel or player hits it, then drops it in two speed-based stages
 * tweened on its rigidbody each physics step.
 */
using UnityEngine;
using DG.Tweening;
using MadLevelManager;

public class BlockFall : MonoBehaviour {

	// общие переменные
	private Rigidbody myRigidbody;

	// Функция срабатывает при запуске
	void Start () {    
		myRigidbody = GetComponent<Rigidbody> ();

		myRigidbody.DOMoveY (-10, 5)
			.SetRelative ()
			.SetEase (Ease.InQuad)
			.SetDelay (0.2f)
			.SetSpeedBased ()
			.SetUpdate (UpdateType.Fixed);

		myRigidbody.DOMoveY (-100, 7)
			.SetRelative ()
			.SetEase (Ease.Linear)
			.SetDelay (1.7f)
			.SetSpeedBased ()
			.SetUpdate (UpdateType.Fixed);

		// Freezes both tweens right after they are created; they wait here until a collision
		// resumes them.
		myRigidbody.DOPause ();
	}

	// Функция (ФИЗИЧЕСКАЯ) срабатывает при столкновении
	void OnCollisionEnter(Collision other) {

		if (other.gameObject.CompareTag("Wheel") || other.gameObject.CompareTag("Player")){

			myRigidbody.DOPlay ();

		}
	}
		
}
