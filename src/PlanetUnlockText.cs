using UnityEngine;
using DG.Tweening;

public class PlanetUnlockText : MonoBehaviour {
	private UILabel text;
	private UILabel textOutline;
	private Transform myTransform;

	void Awake () {
		text = GetComponent <UILabel>();
		// A child named Outline with a UILabel is required. Both labels get the same text so the
		// outline matches.
		textOutline = transform.FindChild ("Outline").GetComponent <UILabel>();
		myTransform = GetComponent <Transform>();
	}

	public void InitText (string planetName) {	// Show a text with the planet name when the next planet is unlocked.
		text.text = planetName + " UNLOCKED!";	// Change text labels.
		textOutline.text = planetName + " UNLOCKED!";
		myTransform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
		// Waits 1.5 s, then grows over 1 s.
		myTransform.DOScale (new Vector3 (1.0f, 1.0f, 1.0f), 1.0f).SetEase (Ease.OutBounce).SetDelay (1.5f);	// Scale text up with a bouncing animation.
		gameObject.SetActive (true);	// Turn on the text GameObject.
	}
}
