/*
 * Holds per-level settings. It seeds Unity's random generator in Awake, and then asks GameControl
 * to prepare the level in Start.
 */
using UnityEngine;


public class LevelControl : MonoBehaviour {
	
	GameControl gameApp;
	public float fuel;
	public string levelTip;
	public int randomSeed;
	public float aceTime;

	void Awake(){
		gameApp = GameObject.Find ("GameHolder").GetComponent<GameControl>();
		UnityEngine.Random.seed = randomSeed;
	}

	void Start(){
		gameApp.PrepareLevel ();
	}

}
