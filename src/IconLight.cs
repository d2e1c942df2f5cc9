/*
 * Finds the child named BackLight at start and hides it. LevelsInit shows it later.
 */
using UnityEngine;


public class IconLight : MonoBehaviour{
	
	public GameObject backLight;

	void Start(){
		backLight = (transform.Find ("BackLight")).gameObject;
		backLight.SetActive(false);
		}


}
