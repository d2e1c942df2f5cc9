/*
 * Draws red editor gizmo outlines for this object's box and sphere colliders.
 */
using UnityEngine;

public class DrawCollider : MonoBehaviour {
	void OnDrawGizmos() {
		BoxCollider col = GetComponent<BoxCollider>();
		SphereCollider col2 = GetComponent<SphereCollider>();
		Gizmos.color = Color.red;
		if (col!=null) {
			// Makes the cube follow the object's position, rotation and scale.
			Gizmos.matrix = transform.localToWorldMatrix;
			Gizmos.DrawWireCube(Vector3.zero + col.center, col.size);
		}
		if (col2!=null) {
			// The sphere is scaled by the largest axis scale.
			float tempNum = System.Math.Max(gameObject.transform.localScale.x, System.Math.Max(gameObject.transform.localScale.y,gameObject.transform.localScale.z));
			Gizmos.DrawWireSphere (col2.bounds.center, col2.radius*tempNum);
		}
	}
}
