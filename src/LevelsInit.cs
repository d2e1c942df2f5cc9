/*
 * Handles the player choosing a level icon, and only the first choice counts. It plays a sound,
 * grows and tints the icon, and lights its BackLight. It loads the level 0.3 seconds later, once
 * the 0.3-second animations have finished.
 */
using UnityEngine;
using MadLevelManager;


public class LevelsInit : MonoBehaviour {

	bool exitStarted;
	MadLevelIcon icon;

	void Start(){
		Time.maximumDeltaTime = 0.2f;
		exitStarted = false;
	}


	void OnIconActivate(MadLevelIcon levelSelected){
		if (exitStarted == false)
		{
			if (MadLevel.currentLevelName != "MenuPlanets"){
				SoundControl.StopMenuMusic();
			}
			SoundControl.Play (11);
			exitStarted = true;
			
			levelSelected.AnimScale(new Vector3(1,1,1), new Vector3(1.3f,1.3f,1.3f), 0.3f, MadiTween.EaseType.easeOutBack);
			levelSelected.AnimColorTo(new Color(0.35f,0,0.612f), 0.3f, MadiTween.EaseType.easeOutBack);
			levelSelected.GetComponent<IconLight>().backLight.SetActive (true);
			icon = levelSelected;
			Invoke("AfterIconActivate",0.3f);
		}
	}

	void AfterIconActivate(){
		icon.LoadLevel ();
	}

}
