using UnityEngine;
using DG.Tweening;

public class PlanetFinishedText : MonoBehaviour {
	private Transform myTransform;

	void Awake () {
		myTransform = GetComponent <Transform>();
	}

	public void InitText () {	// Display that the planet is finished.
		// Zero scale before activation avoids a full-size frame. After a 1 s delay the text
		// bounces to full size over 1 s.
		myTransform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
		myTransform.DOScale (new Vector3 (1.0f, 1.0f, 1.0f), 1.0f).SetEase (Ease.OutBounce).SetDelay (1.0f);	// Scale up the text with a bouncing effect.
		gameObject.SetActive (true);
	}
}
