/*
 * Runs the About menu. On start it shrinks Planet to zero scale and makes every label under Panel
 * transparent. Either the Escape key or ExitButtonPressed starts a single exit that pops the exit
 * button and then loads MenuMain.
 */
using UnityEngine;
using DG.Tweening;


public class MenuAboutControl : MonoBehaviour {

	bool exitStarted;
	UILabel[] aboutTexts;
	Transform planetTransform;
	Transform exitButton;
	UISprite exitButtonOuter;

	void Awake(){
		planetTransform = GameObject.Find ("Planet").GetComponent<Transform>();	
		exitButton = GameObject.Find ("ExitButton").GetComponent<Transform>();	
		exitButtonOuter = GameObject.Find ("ExitButtonOuter").GetComponent<UISprite>();
	}

	void Start(){

		exitStarted = false;

		planetTransform.localScale = new Vector3 (0,0,0);


		aboutTexts = GameObject.Find ("Panel").GetComponentsInChildren<UILabel>();

		foreach (UILabel aboutText in aboutTexts)
		{
			aboutText.alpha = 0;
		}

	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) && exitStarted == false)
		{	
			exitStarted = true;
			SoundControl.Play (11);
			
			
			exitButton.DOScale (new Vector3 (1.5f,1.5f,1.5f),0.125f).SetEase (Ease.InOutQuad);
			// The 0.15-second delay lets the 0.125-second button scale finish before ExitAbout
			// runs.
			Invoke ("ExitAbout",0.15f);
		}
	}
	
	public void ExitButtonPressed()
	{
		if (exitStarted == false)
		{
			exitStarted = true;
			SoundControl.Play (11);
			exitButtonOuter.enabled = true;
			exitButton.DOScale (new Vector3 (1.5f,1.5f,1.5f),0.125f).SetEase (Ease.InOutQuad);
			Invoke ("ExitAbout",0.15f);
		}
	}

	void ExitAbout(){
		// Kills every running DOTween tween before leaving the scene.
		DOTween.KillAll();
		MadLevelManager.MadLevel.LoadLevelByName("MenuMain");
	}
}
