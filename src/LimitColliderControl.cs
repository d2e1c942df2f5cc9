/*
 * Any object without the tag Exclude2 that enters this trigger is frozen and moved to
 * -500,-500,-500. Its collider and renderer are also switched off.
 */
using UnityEngine;

public class LimitColliderControl : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if (!other.CompareTag ("Exclude2"))
		{	
			other.gameObject.rigidbody.isKinematic = true;
			other.gameObject.rigidbody.position = new Vector3 (-500,-500,-500);
			other.gameObject.collider.enabled = false;
			other.gameObject.renderer.enabled = false;
		}
	}

}
