/*
 * On start, clears the game's restart flag, resets the game elements and the cache, and starts
 * menu music. Escape or the exit button returns to MenuMain after 0.15 s.
 */
using UnityEngine;
using DG.Tweening;

public class MenuPlanetsControl : MonoBehaviour {
	
	private bool exitStarted;
	
	private GameControl gameApp;
	private CacheControl cacheApp;
	
	private Transform exitButton;
	private UISprite exitButtonOuter;
	
	// Awake is called when the script instance is being loaded.
	void Awake () 
	{
		gameApp = GameObject.Find ("GameHolder").GetComponent<GameControl>();
		cacheApp = GameObject.Find ("CacheHolder").GetComponent<CacheControl>();
		
		exitButton = GameObject.Find ("ExitButton").GetComponent<Transform>();
		exitButtonOuter = GameObject.Find ("ExitButtonOuter").GetComponent<UISprite>();
	}
	
	// Start is called before the first frame update.
	void Start () 
	{
		// Runs each time this scene starts, so state left over from earlier play is reset here.
		gameApp.levelRestart = false;
		gameApp.ResetGameElements ();
		
		cacheApp.ResetCache();
		
		exitStarted = false;
		
		SoundControl.PlayMenuMusic();
	}
	
	/// <summary>
	/// Private, with no sound or button animation. Unlike Escape and ExitButtonPressed, it only
	/// sets the flag and schedules AfterLevelExit.
	/// </summary>
	void LevelExit () 
	{
		if(!exitStarted)
		{
			exitStarted = true;	
			Invoke ("AfterLevelExit",0.15f);	
		}
	}
	void AfterLevelExit ()
	{
		DOTween.KillAll(false);
		
		MadLevelManager.MadLevel.LoadLevelByName ("MenuMain");
	}
	
	// Update is called once per frame.
	void Update () 
	{
		if (!exitStarted && Input.GetKeyDown (KeyCode.Escape))
		{
			exitStarted = true;
			SoundControl.Play (11);
			Invoke ("AfterLevelExit",0.15f);	
		}
	}
	
	public void ExitButtonPressed ()
	{
		if(!exitStarted)
		{
			exitStarted = true;
			SoundControl.Play (11);
			exitButtonOuter.enabled = true;
			exitButton.DOScale (new Vector3(1.5f,1.5f,1.5f), 0.125f).SetEase (Ease.InOutQuad);
			Invoke ("AfterLevelExit",0.15f);	
		}
	}
}
