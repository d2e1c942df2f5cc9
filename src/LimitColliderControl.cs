using UnityEngine;

public class LimitColliderControl : MonoBehaviour {

	void OnTriggerEnter(Collider owner)
	{
		// Objects entering this trigger are parked far away and hidden, unless they are tagged
		// Exclude2.
		if (!owner.CompareTag ("Exclude2"))
		{	
			owner.gameObject.rigidbody.isKinematic = true;
			owner.gameObject.rigidbody.position = new Vector3 (-500,-500,-500);
			owner.gameObject.collider.enabled = false;
			owner.gameObject.renderer.enabled = false;
		}
	}

}
