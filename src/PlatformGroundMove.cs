using UnityEngine;
using DG.Tweening;

public class PlatformGroundMove : MonoBehaviour {
	private Rigidbody myRigidbody;
	public bool blockMove;
	public float moveDistance;
	public float moveTime;

	void Awake () {
		myRigidbody = GetComponent <Rigidbody>();
	}

	void Start () {
		// Only runs with blockMove set and a nonzero distance. The platform moves moveDistance
		// relative to its start and back, forever, on the physics step.
		if (blockMove && moveDistance != 0.0f) {
			myRigidbody.DOMoveY (moveDistance, moveTime).SetEase (Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo).SetUpdate (UpdateType.Fixed).SetRelative (true);	// Set up platform animation.
			// The tween starts paused and only runs while the platform is visible.
			myRigidbody.DOPause ();
		}
	}

	void OnBecameInvisible () {
		// DOPause and DOPlay act on every tween targeting this rigidbody.
		myRigidbody.DOPause ();	// If platform is invisible, pause animation.
	}

	void OnBecameVisible () {
		myRigidbody.DOPlay ();	// If platform is visible, resume animation.
	}
}
