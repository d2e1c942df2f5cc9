using UnityEngine;


public class IconLight : MonoBehaviour{
	
	public GameObject thingy;

	void Start(){
		// A missing BackLight child makes this throw. LevelsInit switches it on when an icon is
		// chosen.
		thingy = (transform.Find ("BackLight")).gameObject;
		thingy.SetActive(false);
		}


}
