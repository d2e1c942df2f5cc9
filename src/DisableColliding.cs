using UnityEngine;

public class DisableColliding : MonoBehaviour {

	void OnCollisionEnter(Collision owner) {
		if (owner.gameObject.CompareTag("Explosions")) {
			owner.gameObject.SetActive(false);
		}
		if (owner.gameObject.CompareTag("Exclude2")) {
			// The whole parent is hidden, so an Exclude2 object must have a parent.
			owner.transform.parent.gameObject.SetActive(false);
		}
	}
}
