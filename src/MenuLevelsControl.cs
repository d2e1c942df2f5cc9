using UnityEngine;
using DG.Tweening;

/// <summary>
/// Level list screen. The exit button or Back key returns to MenuPlanets once, after 0.15 s.
/// </summary>
public class MenuLevelsControl : MonoBehaviour {
	
	private bool exitStarted;
	
	private Transform exitButton;
	private UISprite exitButtonOuter;
	
	
	// Awake is called when the script instance is being loaded.
	void Awake () 
	{
		exitButton = GameObject.Find ("ExitButton").GetComponent<Transform>();
		exitButtonOuter = GameObject.Find ("ExitButtonOuter").GetComponent<UISprite>();
	}
	
	// Start is called before the first frame update.
	void Start () 
	{
		exitStarted = false;
	}
	
	public void LevelExit () 
	{
		if(!exitStarted)
		{
			SoundControl.Play (11);
			exitStarted = true;	
			exitButtonOuter.enabled = true;
			exitButton.DOScale (new Vector3(1.5f,1.5f,1.5f), 0.125f).SetEase (Ease.InOutQuad);
			Invoke ("AfterLevelExit",0.15f);	
		}
	}
	void AfterLevelExit ()
	{
		DOTween.KillAll(false);
		
		MadLevelManager.MadLevel.LoadLevelByName ("MenuPlanets");
	}
	
	// Update is called once per frame.
	void Update () 
	{
		// The Back key path skips the button scale animation.
		if (!exitStarted && Input.GetKeyDown (KeyCode.Escape))
		{
			SoundControl.Play (11);
			exitStarted = true;
			Invoke ("AfterLevelExit",0.15f);	
		}
	}
}
