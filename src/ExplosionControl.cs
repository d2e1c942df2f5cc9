/*
 * Briefly enables a child collider for an explosion. PrepareExplosion must run first to cache that
 * child, then InitExplosion turns the collider on and Invoke turns it off 0.2 seconds later.
 */
using UnityEngine;

public class ExplosionControl : MonoBehaviour 
{
	Transform myTransform;
	Collider myCollider;
	
	public void PrepareExplosion()
	{
		myTransform = transform.FindChild("ExplosionCollider").transform;
		myCollider = transform.Find("ExplosionCollider").gameObject.GetComponent<Collider>();
	}
	
	public void PlaceExplosion(Vector3 pos)
	{
		myTransform.position = pos;
	}
	
	public void InitExplosion(Vector3 pos, bool randomRot)
	{
		Invoke("DisableExplosionCollider", 0.2f);
		myCollider.enabled = true;
	}

	void DisableExplosionCollider()
	{
		myCollider.enabled = false;
	}
}
