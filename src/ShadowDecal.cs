/*
 * Places a shadow decal on the ground under its parent once, at start, and tilts it to match the
 * slope there. It casts three downward rays against groundMask, starting 10 units above the parent
 * and 1 unit to either side. If any ray misses within 50 units, the mesh is hidden.
 */
using UnityEngine;

public class ShadowDecal : MonoBehaviour
{
	private Transform parentTransform;
	private Transform myTransform;
	private MeshRenderer meshRenderer;
	public LayerMask groundMask;
	private RaycastHit hit;
	private RaycastHit hit2;
	private RaycastHit hit3;
	private float angle;
	private Vector2 tmpVector;
	
	
	void Awake()
	{
		parentTransform = transform.parent.gameObject.transform;
		meshRenderer = GetComponentInChildren<MeshRenderer>();
		myTransform = GetComponent<Transform>();
		hit = new RaycastHit();
		hit2 = new RaycastHit();
		hit3 = new RaycastHit();
	}
	
	void Start()
	{
		if(Physics.Raycast(new Vector3(parentTransform.position.x, parentTransform.position.y + 10f, 0), -Vector3.up, out hit, 50f, groundMask)) {
			if(Physics.Raycast(new Vector3(parentTransform.position.x + 1f, parentTransform.position.y + 10f, 0), -Vector3.up, out hit2, 50f, groundMask)) {
				if(Physics.Raycast(new Vector3(parentTransform.position.x - 1f, parentTransform.position.y + 10f, 0), -Vector3.up, out hit3, 50f, groundMask)) {
					meshRenderer.enabled = true;
					myTransform.position = new Vector3(parentTransform.position.x, hit.point.y + 0.1f, parentTransform.position.z);
					// The vector from the left hit point to the right one gives the slope, and
					// assigning it to a Vector2 drops z. For example, flat ground gives (2,0):
					// Atan2(2,0) is 90 degrees, so the rotation is 0.
					tmpVector = hit2.point - hit3.point;
					angle = Mathf.Atan2(tmpVector.x,tmpVector.y) * Mathf.Rad2Deg;
				    myTransform.localEulerAngles = new Vector3(0, 0, -angle + 90f);
				} else {
					meshRenderer.enabled = false;
				}
			} else {
				meshRenderer.enabled = false;
			}
		} else {
			meshRenderer.enabled = false;
		}
		
	}
	
	
	
}
