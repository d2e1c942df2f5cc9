/*
 * Drives the main menu. Start sets the lighting, clears the restart flag on the shared
 * GameControl, starts menu music, places the buttons and planet, and starts looping colour tweens
 * on the title and play icon. Each button handler plays sound 11, scales its button, and after a
 * short delay kills all tweens and loads a scene or quits. Every handler but the rating one shares
 * exitStarted, so only the first such press, or Escape, takes effect. The rating button can be
 * pressed repeatedly and hands a URL to Application.OpenURL.
 */
using UnityEngine;
using DG.Tweening;

public class MenuMainControl : MonoBehaviour {

	private GameControl gameApp;
	private bool exitStarted;
	
	private UILabel titleText;
	private Transform titleTransform;
	private UISprite playButton;
	
	private Transform settingsButtonTransform;
	private Transform aboutButtonTransform;
	private Transform helpButtonTransform;
	private Transform playButtonTransform;
	private Transform ratingButtonTransform;
	
	private Transform planetTransform;
	
	private Transform exitButtonTransform;
	private UISprite playBack;
	private UISprite settingsOuter;
	private UISprite aboutOuter;
	private UISprite helpOuter;
	private UISprite exitButtonOuter;
	
	private Light mainLight;
	
	private GameObject exitButton;
	private GameObject ratingButton;
	
	// Awake is called when the script instance is being loaded.
	void Awake () 
	{
		// GameHolder must exist in this scene; its GameControl carries levelRestart, which Start
		// clears.
		gameApp = GameObject.Find ("GameHolder").GetComponent<GameControl>();
		titleText = GameObject.Find ("TitleText").GetComponent<UILabel>();
		titleTransform = GameObject.Find ("Title").GetComponent<Transform>();
		playButton = GameObject.Find ("PlayIcon").GetComponent<UISprite>();
		settingsButtonTransform = GameObject.Find ("SettingsButton").GetComponent<Transform>();
		aboutButtonTransform = GameObject.Find ("AboutButton").GetComponent<Transform>();
		helpButtonTransform = GameObject.Find ("HelpButton").GetComponent<Transform>();
		playButtonTransform = GameObject.Find ("PlayButton").GetComponent<Transform>();
		planetTransform = GameObject.Find ("Planet").GetComponent<Transform>();
		exitButtonTransform = GameObject.Find ("ExitButton").GetComponent<Transform>();
		exitButton = GameObject.Find ("ExitButton");
		playBack = GameObject.Find ("PlayBack").GetComponent<UISprite>();
		settingsOuter = GameObject.Find ("SettingsOuter").GetComponent<UISprite>();
		aboutOuter = GameObject.Find ("AboutOuter").GetComponent<UISprite>();
		helpOuter = GameObject.Find ("HelpOuter").GetComponent<UISprite>();
		exitButtonOuter = GameObject.Find ("ExitButtonOuter").GetComponent<UISprite>();
		mainLight = GameObject.Find ("Light").GetComponent<Light>();
		ratingButtonTransform = GameObject.Find ("RatingButton").GetComponent<Transform>();
		ratingButton = GameObject.Find ("RatingButton");
	}
	
	// Start is called before the first frame update.
	void Start () 
	{
		RenderSettings.ambientLight = new Color(90f/255f, 90f/255f, 90f/255f);
		mainLight.intensity = 0.33f;
		
		gameApp.levelRestart = false;
		exitStarted = false;
		
		SoundControl.PlayMenuMusic();

		// Buttons are placed at world y -575 and the planet at the origin with zero scale.
		ratingButtonTransform.position = new Vector3(0f,-575f,0f);
		settingsButtonTransform.position = new Vector3(0f,-575f,0f);
		aboutButtonTransform.position = new Vector3(0f,-575f,0f);
		helpButtonTransform.position = new Vector3(0f,-575f,0f);
		playButtonTransform.position = new Vector3(0f,-575,0f);
		planetTransform.position = new Vector3(0,0,0);
		planetTransform.localScale = new Vector3(0f,0f,0f);
		
		// The title starts dim yellow (0.7, 0.7, 0), and the loop below yoyos it to full yellow
		// every 0.4 s regardless of Time.timeScale.
		titleText.color = new Color(0.7f, 0.7f,0f);
		
		DOTween.To(() => titleText.color, x => titleText.color = x , new Color(1f,1f,0f), 0.4f).SetUpdate (true).SetLoops (-1, LoopType.Yoyo).SetEase(Ease.OutQuad);
		
		playButton.color = new Color(1f,1f,1f);
		
		// The id lets StartButtonPressed stop only this pulse and leave the icon white.
		DOTween.To(() => playButton.color, x => playButton.color = x , new Color(0.7f,0.7f,0.7f), 0.4f).SetUpdate (true).SetLoops (-1, LoopType.Yoyo).SetEase(Ease.InQuad).SetId ("playButtonTween");
		
		titleTransform.localScale = new Vector3(0f,0f,0f);
		
		titleTransform.DOScale (new Vector3 (1f, 1f, 1f), 1f).SetEase (Ease.OutBounce);
	}
	
	// Update is called once per frame.
	void Update () 
	{
		// Escape quits through ExitGame without the exit button's scale animation.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if(!exitStarted)
			{
				exitStarted = true;
				SoundControl.Play (11);	
				Invoke ("ExitGame",0.15f);
			}
		}
	}
	
	// Menu buttons
	public void StartButtonPressed ()
	{
		// exitStarted is never cleared in this class, so after any of these presses, all other
		// presses and Escape are ignored while the scene stays loaded.
		if(!exitStarted)
		{
			exitStarted = true;
			SoundControl.Play (11);
			
			// The pulse is killed before the icon is set to white; otherwise the running colour
			// loop would overwrite that colour on its next update.
			DOTween.Kill ("playButtonTween", false);
			playButton.color = new Color(1f,1f,1f);
			playButtonTransform.DOScale (new Vector3(1.2f,1.2f,1.2f), 0.125f).SetEase (Ease.InOutQuad);
			playBack.color = new Color(0f,0.9f,0f);
			// The 0.125 s delay matches the scale tween's duration, so the scene loads as the
			// button reaches 1.2.
			Invoke ("AfterStartButtonPressed", 0.125f);
		}
	}
	void AfterStartButtonPressed ()
	{
		// KillAll(false) stops the endless title and icon loops, along with the press animation,
		// before the next scene loads.
		DOTween.KillAll(false);
		
		MadLevelManager.MadLevel.LoadLevelByName ("MenuPlanets");
	}
	
	// Menu buttons
	public void ExitButtonPressed ()
	{
		if(!exitStarted)
		{
			exitStarted = true;
			SoundControl.Play (11);
			exitButtonOuter.enabled = true;
			exitButtonTransform.DOScale (new Vector3(1.5f,1.5f,1.5f), 0.125f).SetEase (Ease.InOutQuad);
			// Quitting waits 0.15 s, a little longer than the 0.125 s scale-up.
			Invoke ("ExitGame",0.15f);	
		}
	}
	void ExitGame ()
	{
		// Application.Quit has no effect in the Unity editor, and exitStarted stays true
		// afterwards.
		Application.Quit ();
	}
	public void SettingsButtonPressed ()
	{
		if(!exitStarted)
		{
			exitStarted = true;
			SoundControl.Play (11);
			// Enabling the outer sprite marks the pressed button. The about, help and exit
			// handlers follow the same pattern.
			settingsOuter.enabled = true;
			settingsButtonTransform.DOScale (new Vector3(1.5f,1.5f,1.5f), 0.125f).SetEase (Ease.InOutQuad);
			Invoke ("AfterSettingsButtonPressed",0.125f);	
		}
	}
	void AfterSettingsButtonPressed ()
	{
		DOTween.KillAll(false);
		
		MadLevelManager.MadLevel.LoadLevelByName ("MenuSettings");
	}
	
	public void AboutButtonPressed ()
	{
		if(!exitStarted)
		{
			exitStarted = true;
			SoundControl.Play (11);
			aboutOuter.enabled = true;
			aboutButtonTransform.DOScale (new Vector3(1.5f,1.5f,1.5f), 0.125f).SetEase (Ease.InOutQuad);
			Invoke ("AfterAboutButtonPressed",0.125f);
		}
	}
	void AfterAboutButtonPressed ()
	{
		DOTween.KillAll(false);
		
		MadLevelManager.MadLevel.LoadLevelByName ("MenuAbout");
	}
	
	public void HelpButtonPressed ()
	{
		if(!exitStarted)
		{
			exitStarted = true;
			SoundControl.Play (11);
			helpOuter.enabled = true;
			helpButtonTransform.DOScale (new Vector3(1.5f,1.5f,1.5f), 0.125f).SetEase (Ease.InOutQuad);
			Invoke ("AfterHelpButtonPressed",0.125f);
		}
	}
	void AfterHelpButtonPressed ()
	{
		DOTween.KillAll(false);
		
		MadLevelManager.MadLevel.LoadLevelByName ("MenuHelp");
	}
	
	public void RatingButtonPressed ()
	{
		if(!exitStarted)
		{
			// This handler never sets exitStarted, so it blocks no other button, and each press
			// opens the URL again 0.15 s later.
			SoundControl.Play (11);
			
			// Two yoyo loops grow to 1.3 and shrink back, 0.3 s in total. The Invoke below fires
			// at the peak. A pulse still running is completed first, so the new one starts from the
			// button's own scale.
			DOTween.Kill (ratingButtonTransform, true);
			ratingButtonTransform.DOScale (new Vector3 (1.3f,1.3f,1.3f), 0.15f).SetEase (Ease.InOutQuad).SetLoops (2, LoopType.Yoyo);
			
			Invoke ("AfterRatingButtonPressed", 0.15f);
		}
	}
	
	void AfterRatingButtonPressed()
	{
		// Reached only through the Invoke in RatingButtonPressed.
		Application.OpenURL ("market://details?id=com.dorterio.pixelplanetpatrol");	
	}
}
