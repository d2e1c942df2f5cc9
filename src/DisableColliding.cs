/*
 * Deactivates colliding objects tagged Explosions, and the parent of colliding objects tagged
 * Exclude2.
 */
using UnityEngine;

public class DisableColliding : MonoBehaviour {

	void OnCollisionEnter(Collision other) {
		if (other.gameObject.CompareTag("Explosions")) {
			other.gameObject.SetActive(false);
		}
		if (other.gameObject.CompareTag("Exclude2")) {
			other.transform.parent.gameObject.SetActive(false);
		}
	}
}
