/*
 * Runs the in-game pause menu and the level-restart menu, driving both with DOTween animations
 * that keep playing while Time.timeScale is 0. Awake caches scene objects by name, Start records
 * each button's original colours, and MenuGameInit must then run before any menu opens, because it
 * builds the paused tweens and sequences the other methods replay. Opening the pause menu freezes
 * time and audio and plays its sequence forward; Continue plays it backwards, and GameMenuTweenEnd
 * picks the closing or idle branch from gameMenuState. The single gameMenuInputReady flag gates
 * every button on both menus and the exit button. Restart and Exit taps wait 0.125 s, then reload
 * this scene or load "MenuPlanets".
 */
using UnityEngine;
using DG.Tweening;

public class MenuGameControl : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it holds whichever instance woke last.
	/// </summary>
	public static MenuGameControl instance;

	GameObject gameMenu;
	GameObject levelRestartMenu;

	bool gameMenuState;
	bool restartMenuState;

	GameControl gameApp;

	UILabel gameMenuTitle;
	UILabel gameMenuTitle2;
	UILabel restartMenuTitle;
	UILabel restartMenuTitle2;

	GameObject tips;
	UILabel tipTextLabel;

	Transform anchorTipText;

	Transform gameMenuTransform;
	Transform restartMenuTransform;

	DG.Tweening.Sequence gameMenuSequence;
	DG.Tweening.Sequence restartMenuSequence;

	Transform exitButtonTransform;

	/// <summary>
	/// Shared input gate for the exit button and all buttons on both menus. Each tap and each
	/// opening animation clears it, and the end-of-animation callbacks set it again.
	/// </summary>
	bool gameMenuInputReady;

	UISprite playExitButtonOuter;

	UISprite gameContinueSprite;
	UISprite gameRestartSprite;
	UISprite gameExitSprite;

	UISprite restartRestartSprite;
	UISprite restartExitSprite;

	Color gameContinueColor;
	Color gameRestartColor;
	Color gameExitColor;

	Color restartRestartColor;
	Color restartExitColor;

	/// <summary>
	/// Highlight (0, 0.55, 1, 1) applied to both a button sprite and its outline label while
	/// pressed.
	/// </summary>
	Color buttonPressColor;

	UILabel gameContinueTextOutline;
	UILabel gameRestartTextOutline;
	UILabel gameExitTextOutline;

	Color gameContinueTextOutlineColor;
	Color gameRestartTextOutlineColor;
	Color gameExitTextOutlineColor;

	UILabel restartRestartTextOutline;
	UILabel restartExitTextOutline;

	Color restartRestartTextOutlineColor;
	Color restartExitTextOutlineColor;

	MenuGameKeys menuGameKeysApp;
	MenuRestartKeys menuRestartKeysApp;

	void Awake () {
		instance = this;

		gameMenu = GameObject.Find("UIGame").transform.FindChild("GameMenu").gameObject;
		gameApp = GameObject.Find("GameHolder").GetComponent<GameControl>();

		levelRestartMenu = GameObject.Find("UIGame").transform.FindChild("LevelRestartMenu").gameObject;

		gameMenuTitle = GameObject.Find("GameMenuTitle").GetComponent<UILabel>();
		gameMenuTitle2 = GameObject.Find("GameMenuTitle2").GetComponent<UILabel>();

		restartMenuTitle = GameObject.Find("RestartMenuTitle").GetComponent<UILabel>();
		restartMenuTitle2 = GameObject.Find("RestartMenuTitle2").GetComponent<UILabel>();

		tipTextLabel = GameObject.Find("TipText").GetComponent<UILabel>();
		tips = GameObject.Find("Tips");

		anchorTipText = GameObject.Find("AnchorTipText").transform;

		// GameObject.Find skips inactive objects, so GameMenu and LevelRestartMenu must be active
		// when Awake runs or these lookups and the key components below come back null.
		gameMenuTransform = GameObject.Find("GameMenu").GetComponent<Transform>();
		restartMenuTransform = GameObject.Find("LevelRestartMenu").GetComponent<Transform>();

		exitButtonTransform = GameObject.Find("PlayExitButton").GetComponent<Transform>();

		playExitButtonOuter = GameObject.Find("PlayExitButtonOuter").GetComponent<UISprite>();

		gameContinueSprite = GameObject.Find("GameContinueButton").GetComponent<UISprite>();
		gameRestartSprite = GameObject.Find("GameRestartButton").GetComponent<UISprite>();
		gameExitSprite = GameObject.Find("GameExitButton").GetComponent<UISprite>();

		restartRestartSprite = GameObject.Find("RestartRestartButton").GetComponent<UISprite>();
		restartExitSprite = GameObject.Find("RestartExitButton").GetComponent<UISprite>();

		gameContinueTextOutline = GameObject.Find("GameContinueTextOutline").GetComponent<UILabel>();
		gameRestartTextOutline = GameObject.Find("GameRestartTextOutline").GetComponent<UILabel>();
		gameExitTextOutline = GameObject.Find("GameExitTextOutline").GetComponent<UILabel>();

		restartRestartTextOutline = GameObject.Find("RestartRestartTextOutline").GetComponent<UILabel>();
		restartExitTextOutline = GameObject.Find("RestartExitTextOutline").GetComponent<UILabel>();

		menuGameKeysApp = GameObject.Find("GameMenu").GetComponent<MenuGameKeys>();
		menuRestartKeysApp = GameObject.Find("LevelRestartMenu").GetComponent<MenuRestartKeys>();	
	}

	/// <summary>
	/// Runs after every Awake, so the captured colours are the designed ones; the Release handlers
	/// and menu openers restore buttons to these values.
	/// </summary>
	void Start () {
		buttonPressColor = new Color(0f, 0.55f, 1f, 1f);

		gameContinueColor = gameContinueSprite.color;
		gameRestartColor = gameRestartSprite.color;
		gameExitColor = gameExitSprite.color;

		restartRestartColor = restartRestartSprite.color;
		restartExitColor = restartExitSprite.color;

		gameContinueTextOutlineColor = gameContinueTextOutline.color;
		gameRestartTextOutlineColor = gameRestartTextOutline.color;
		gameExitTextOutlineColor = gameExitTextOutline.color;

		restartRestartTextOutlineColor = restartRestartTextOutline.color;
		restartExitTextOutlineColor = restartExitTextOutline.color;
	}

	/// <summary>
	/// Must run before OpenGameMenu, ExitPressed or OpenLevelRestartMenu, since it creates the
	/// sequences they rewind and play. It also reopens the input gate and writes the level name
	/// into both titles of each menu.
	/// </summary>
	public void MenuGameInit () {
		gameMenuState = false;
		restartMenuState = false;
		gameMenuInputReady = true;

		restartMenuTitle.text = MadLevelManager.MadLevel.currentLevelName;
		restartMenuTitle2.text = MadLevelManager.MadLevel.currentLevelName;

		gameMenuTitle.text = MadLevelManager.MadLevel.currentLevelName;
		gameMenuTitle2.text = MadLevelManager.MadLevel.currentLevelName;

		// Exit button pulse: it grows to 1.5 over 0.15 s and yoyos back, 0.3 s in all, then hides
		// the outer ring. It is paused at once so that ExitPressed can replay it with DORestart.
		exitButtonTransform.DOScale (new Vector3(1.5f, 1.5f, 1.5f), 0.15f).SetEase (DG.Tweening.Ease.InOutQuad).SetLoops (2, DG.Tweening.LoopType.Yoyo).SetUpdate (true).OnComplete(DisableExitButtonOuter);
		exitButtonTransform.DOPause();

		// The title starts at full red and fades to 0.7 red every 0.4 s forever. The "GameMenu" id
		// lets the whole idle group be paused or restarted by name.
		gameMenuTitle2.color = new Color(255f/255f, 0f/255f, 0f/255f);
		DG.Tweening.DOTween.To (() => gameMenuTitle2.color, x => gameMenuTitle2.color = x, new Color(0.7f, 0f, 0f), 0.4f).SetId ("GameMenu").SetEase (DG.Tweening.Ease.OutQuad).SetLoops (-1, DG.Tweening.LoopType.Yoyo).SetUpdate (true);
		gameMenuTransform.DOScale (new Vector3(1f, 1f, 1f), 0.6f).SetId ("GameMenu").SetEase (DG.Tweening.Ease.InOutQuad).SetLoops (-1, DG.Tweening.LoopType.Yoyo).SetUpdate (true);
		// The idle pulses stay paused until the opening animation ends in GameMenuTweenEnd.
		DG.Tweening.DOTween.Pause ("GameMenu");

		gameMenuSequence = DG.Tweening.DOTween.Sequence();
		// Opening pose: the menu starts almost invisible at y 150, then over 0.4 s it grows to
		// 1.02, drops to y 50 and spins one full turn. The Inserts at 0 run the move and spin
		// alongside the appended scale.
		gameMenuTransform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		gameMenuTransform.localPosition = new Vector3(0f, 150f, 0f);
		gameMenuTransform.localEulerAngles = new Vector3(0f, 0f, 0f);
		// The step callback sits on the scale tween, so GameMenuTweenEnd runs when this part
		// finishes, whichever way the sequence is played.
		gameMenuSequence.Append (gameMenuTransform.DOScale (new Vector3(1.02f, 1.02f, 1f), 0.4f).SetEase (DG.Tweening.Ease.InQuad).OnStepComplete(GameMenuTweenEnd));
		gameMenuSequence.Insert (0f, gameMenuTransform.DOLocalMove (new Vector3(0f, 50f, 0f), 0.4f, false).SetEase (DG.Tweening.Ease.OutQuad));
		gameMenuSequence.Insert (0f, gameMenuTransform.DORotate (new Vector3(0f, 0f, 360f), 0.4f, DG.Tweening.RotateMode.FastBeyond360).SetEase (DG.Tweening.Ease.OutQuad));
		// Independent update lets the sequence run while OpenGameMenu has Time.timeScale at 0.
		gameMenuSequence.SetUpdate (true);
		gameMenuSequence.Pause ();

		restartMenuTitle2.color = new Color(255f/255f, 0f/255f, 0f/255f);
		DG.Tweening.DOTween.To (() => restartMenuTitle2.color, x => restartMenuTitle2.color = x, new Color(0.7f, 0f, 0f), 0.4f).SetId ("RestartMenu").SetEase (DG.Tweening.Ease.OutQuad).SetLoops (-1, DG.Tweening.LoopType.Yoyo).SetUpdate (true);
		restartMenuTransform.DOScale (new Vector3(1f, 1f, 1f), 0.6f).SetId ("RestartMenu").SetEase (DG.Tweening.Ease.InOutQuad).SetLoops (-1, DG.Tweening.LoopType.Yoyo).SetUpdate (true);
		DG.Tweening.DOTween.Pause ("RestartMenu");

		// The restart menu starts at zero scale and higher up (y 400), so it falls further than
		// the pause menu to reach the same y 50.
		restartMenuTransform.localScale = new Vector3(0f, 0f, 0f);
		restartMenuTransform.localPosition = new Vector3(0f, 400f, 0f);
		restartMenuTransform.localEulerAngles = new Vector3(0f, 0f, 0f);
		restartMenuSequence = DG.Tweening.DOTween.Sequence();
		restartMenuSequence.Insert (0f, restartMenuTransform.DOScale (new Vector3(1.02f, 1.02f, 1f), 0.4f).SetEase (DG.Tweening.Ease.InQuad));
		restartMenuSequence.Insert (0f, restartMenuTransform.DOLocalMove (new Vector3(0f, 50f, 0f), 0.4f, false).SetEase (DG.Tweening.Ease.OutQuad));
		restartMenuSequence.Insert (0f, restartMenuTransform.DORotate (new Vector3(0f, 0f, 360f), 0.4f, DG.Tweening.RotateMode.FastBeyond360).SetEase (DG.Tweening.Ease.OutQuad));
		// Its completion hands over to RestartMenuTweenEnd, which starts the idle pulse and the
		// tips and reopens input.
		restartMenuSequence.SetUpdate (true).OnComplete (RestartMenuTweenEnd).OnStart (RestartMenuInit);
		restartMenuSequence.Pause ();

		tips.transform.localPosition = new Vector3(0f, 175f, 0f);
		// Tips ticker, moved relatively left by the label width plus twice the anchor x at 300
		// units per second, restarting forever. For example, a width of 600 and an anchor x of 100
		// give a move of -800, taking about 2.67 s per pass. It stays paused until
		// RestartMenuTweenEnd.
		tips.transform.DOLocalMoveX (-tipTextLabel.localSize.x - 2f * anchorTipText.localPosition.x, 300f, false).SetEase (DG.Tweening.Ease.Linear).SetLoops (-1, DG.Tweening.LoopType.Restart).SetRelative ().SetUpdate (DG.Tweening.UpdateType.Normal, true).SetSpeedBased ();
		tips.transform.DOPause ();
	}

	/// <summary>
	/// Clears any pressed colours left from the last visit, then freezes game time and audio before
	/// replaying the opening from its start.
	/// </summary>
	public void OpenGameMenu () {
		gameContinueSprite.color = gameContinueColor;
		gameRestartSprite.color = gameRestartColor;
		gameExitSprite.color = gameExitColor;

		gameContinueTextOutline.color = gameContinueTextOutlineColor;
		gameRestartTextOutline.color = gameRestartTextOutlineColor;
		gameExitTextOutline.color = gameExitTextOutlineColor;

		gameMenuState = true;

		AudioListener.pause = true;
		SoundControl.Play (11);

		Time.timeScale = 0f;
		gameMenu.SetActive (true);

		gameMenuSequence.Rewind (true);
		gameMenuSequence.PlayForward();
	}

	/// <summary>
	/// Both branches reopen input. When Continue has cleared gameMenuState, it undoes what
	/// OpenGameMenu froze, returns the game to STAGE and hides the menu. Otherwise the opening has
	/// just finished, so the idle pulses start.
	/// </summary>
	public void GameMenuTweenEnd () {
		if (!gameMenuState)
		{
			gameMenuInputReady = true;

			DG.Tweening.DOTween.Pause ("GameMenu");
			Time.timeScale = 1f;
			AudioListener.pause = false;

			gameApp.gameState = GameState.STAGE;
			gameMenu.SetActive (false);
		} else {
			gameMenuInputReady = true;
			DG.Tweening.DOTween.Restart ("GameMenu", true);
		}
	}

	/// <summary>
	/// Clearing gameMenuState before the delay is what steers GameMenuTweenEnd into its closing
	/// branch. The 0.125 s delay keeps the pressed colour visible before the menu animates away.
	/// </summary>
	public void GameMenuContinueTap () {
		if (gameMenuInputReady)
		{
			gameContinueSprite.color = buttonPressColor;
			gameContinueTextOutline.color = buttonPressColor;

			SoundControl.Play (11);
			gameMenuState = false;
			gameMenuInputReady = false;

			DG.Tweening.DOVirtual.DelayedCall (0.125f, AfterGameMenuContinuePressed);
		}
	}

	/// <summary>
	/// Press and Release only recolour while input is open, so once a tap has closed the gate a
	/// release cannot undo the pressed look.
	/// </summary>
	public void GameMenuContinuePress () {
		if (gameMenuInputReady)
		{
			gameContinueSprite.color = buttonPressColor;
			gameContinueTextOutline.color = buttonPressColor;
		}
	}

	public void GameMenuContinueRelease () {
		if (gameMenuInputReady)
		{
			gameContinueSprite.color = gameContinueColor;
			gameContinueTextOutline.color = gameContinueTextOutlineColor;
		}
	}

	void AfterGameMenuContinuePressed () {
		// Closing reverses the opening animation, with the idle pulse paused so that it does not
		// fight it. Its step callback then unfreezes the game.
		DG.Tweening.DOTween.Pause ("GameMenu");
		gameMenuSequence.PlayBackwards();
	}

	public void GameMenuRestartTap () {
		if (gameMenuInputReady)
		{
			gameRestartSprite.color = buttonPressColor;
			gameRestartTextOutline.color = buttonPressColor;

			gameMenuInputReady = false;
			SoundControl.Play (11);

			// levelRestart is set true here, where Exit sets it false; both set gameState to 0
			// before leaving the scene.
			gameApp.levelRestart = true;
			gameApp.gameState = 0;

			DG.Tweening.DOVirtual.DelayedCall (0.125f, AfterRestartLevel);
		}
	}

	public void GameMenuRestartPress () {
		if (gameMenuInputReady)
		{
			gameRestartSprite.color = buttonPressColor;
			gameRestartTextOutline.color = buttonPressColor;
		}
	}

	public void GameMenuRestartRelease () {
		if (gameMenuInputReady)
		{
			gameRestartSprite.color = gameRestartColor;
			gameRestartTextOutline.color = gameRestartTextOutlineColor;
		}
	}

	/// <summary>
	/// Resets level elements and logs two events: the restart, and the average frame rate as
	/// frameCount / frameTime truncated to an int (1800 frames over 60 s logs 30). It then reloads
	/// the current scene.
	/// </summary>
	void AfterRestartLevel () {
		gameApp.ResetLevelElements();
		gameApp.googleAnalytics.LogEvent (MadLevelManager.MadLevel.currentLevelName, "Restart", "Level", 1);
		gameApp.googleAnalytics.LogEvent (MadLevelManager.MadLevel.currentLevelName, "FrameRate", "Level", (int)(gameApp.frameCount/gameApp.frameTime));
		Application.LoadLevel (Application.loadedLevel);
	}

	public void GameMenuExitTap () {
		if (gameMenuInputReady)
		{
			gameExitSprite.color = buttonPressColor;
			gameExitTextOutline.color = buttonPressColor;

			gameMenuInputReady = false;
			SoundControl.Play (11);

			gameApp.gameState = 0;
			gameApp.levelRestart = false;

			DG.Tweening.DOVirtual.DelayedCall (0.125f, AfterExitLevel);
		}
	}

	public void GameMenuExitPress () {
		if (gameMenuInputReady)
		{
			gameExitSprite.color = buttonPressColor;
			gameExitTextOutline.color = buttonPressColor;
		}
	}

	public void GameMenuExitRelease () {
		if (gameMenuInputReady)
		{
			gameExitSprite.color = gameExitColor;
			gameExitTextOutline.color = gameExitTextOutlineColor;
		}
	}


	/// <summary>
	/// Same cleanup and logging as AfterRestartLevel, but it leaves for the "MenuPlanets" level
	/// instead of reloading.
	/// </summary>
	void AfterExitLevel () {
		gameApp.ResetLevelElements();
		gameApp.googleAnalytics.LogEvent (MadLevelManager.MadLevel.currentLevelName, "Exit", "Level", 1);
		gameApp.googleAnalytics.LogEvent (MadLevelManager.MadLevel.currentLevelName, "FrameRate", "Level", (int)(gameApp.frameCount/gameApp.frameTime));
		MadLevelManager.MadLevel.LoadLevelByName ("MenuPlanets");
	}

	/// <summary>
	/// Waits 1.5 s before opening, and the restartMenuState check skips the opening if ExitPressed
	/// already opened the menu in the meantime.
	/// </summary>
	public void OpenLevelRestartMenu () {
		DG.Tweening.DOVirtual.DelayedCall (1.5f, DelayedRestartMenuInit).SetAutoKill ();
	}

	void DelayedRestartMenuInit () {
		if (!restartMenuState)
		{
			RestartMenuInit ();
		}
	}

	/// <summary>
	/// Unlike the pause menu, this does not change Time.timeScale. Input stays closed until
	/// RestartMenuTweenEnd runs at the end of the drop-in.
	/// </summary>
	void RestartMenuInit () {
		restartRestartSprite.color = restartRestartColor;
		restartExitSprite.color = restartExitColor;

		restartRestartTextOutline.color = restartRestartTextOutlineColor;
		restartExitTextOutline.color = restartExitTextOutlineColor;

		restartMenuState = true;
		gameMenuInputReady = false;

		levelRestartMenu.SetActive (true);
		restartMenuSequence.Rewind (true);
		restartMenuSequence.PlayForward();
	}

	/// <summary>
	/// Runs only once the drop-in finishes, so the buttons cannot be tapped mid-animation.
	/// </summary>
	void RestartMenuTweenEnd () {
		DG.Tweening.DOTween.Play ("RestartMenu");
		tips.SetActive (true);
		tips.transform.DOPlay ();
		gameMenuInputReady = true;
	}

	public void RestartMenuRestartTap () {
		if (gameMenuInputReady)
		{
			restartRestartSprite.color = buttonPressColor;
			restartRestartTextOutline.color = buttonPressColor;

			gameMenuInputReady = false;
			SoundControl.Play (11);

			gameApp.levelRestart = true;
			gameApp.gameState = 0;

			DG.Tweening.DOVirtual.DelayedCall (0.125f, AfterRestartLevel);
		}
	}


	public void RestartMenuRestartPress () {
		if (gameMenuInputReady)
		{
			restartRestartSprite.color = buttonPressColor;
			restartRestartTextOutline.color = buttonPressColor;
		}
	}

	public void RestartMenuRestartRelease () {
		if (gameMenuInputReady)
		{
			restartRestartSprite.color = restartRestartColor;
			restartRestartTextOutline.color = restartRestartTextOutlineColor;
		}
	}

	public void RestartMenuExitTap () {
		if (gameMenuInputReady)
		{
			restartExitSprite.color = buttonPressColor;
			restartExitTextOutline.color = buttonPressColor;

			gameMenuInputReady = false;
			SoundControl.Play (11);

			gameApp.gameState = 0;
			gameApp.levelRestart = false;

			DG.Tweening.DOVirtual.DelayedCall (0.125f, AfterExitLevel);
		}
	}

	public void RestartMenuExitPress () {
		if (gameMenuInputReady)
		{
			restartExitSprite.color = buttonPressColor;
			restartExitTextOutline.color = buttonPressColor;
		}
	}

	public void RestartMenuExitRelease () {
		if (gameMenuInputReady)
		{
			restartExitSprite.color = restartExitColor;
			restartExitTextOutline.color = restartExitTextOutlineColor;
		}
	}

	/// <summary>
	/// Flashes the exit button's outer ring and closes input; the matching tween-end callback
	/// reopens it. In gameState 4 it opens the restart menu instead of the pause menu. That branch
	/// plays the click sound itself, since only OpenGameMenu plays it on its own.
	/// </summary>
	public void ExitPressed () {
		if (gameMenuInputReady)
		{
			playExitButtonOuter.enabled = true;
			exitButtonTransform.DORestart (true);
			gameMenuInputReady = false;

			if (gameApp.gameState != 4)
			{
				OpenGameMenu ();
				
			} else {
				SoundControl.Play (11);
				RestartMenuInit ();
			}
		}
	}

	void DisableExitButtonOuter () {
		playExitButtonOuter.enabled = false;
	}

	/// <summary>
	/// Toggles time between 1 and 0; any other timeScale value also ends at 0.
	/// </summary>
	public void PausePress () {
		if (Time.timeScale == 1f)
		{
			Time.timeScale = 0f;
		} else {
			Time.timeScale = 1f;
		}
	}


	void Update () {
		// Escape, which is also the Android back button, acts like the exit button.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			ExitPressed ();
		}
	}

}
