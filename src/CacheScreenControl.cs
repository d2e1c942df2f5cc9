using UnityEngine;

public class CacheScreenControl : MonoBehaviour {

	private int frameCounter;

	// Use this for initialization

	void Awake(){
		AudioListener.volume = 1;
	}

	void Start () {
		frameCounter = 0;
		DontDestroyOnLoad(GameObject.Find("CacheHolder"));
	}
	
	// Update is called once per frame
	void Update () {
		frameCounter++;
		// The menu loads on the third Update, so this screen gets a few frames to draw first.
		if(frameCounter > 2){
			Application.LoadLevel("MenuMain");
		}
	}
}
