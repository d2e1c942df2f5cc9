using UnityEngine;

public class OffscreenRemove : MonoBehaviour {
	private Shot1Control shot1Control;

	void Awake () {
		// The parent must carry a Shot1Control.
		shot1Control = transform.parent.gameObject.GetComponent <Shot1Control>();
	}

	void OnBecameInvisible () {	// When shot is out of camera.
		shot1Control.Recycle ();	// Start recycling the shot.
	}
}
