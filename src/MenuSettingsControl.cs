/*
 * Drives the settings menu: Awake finds every icon, button and panel by object name, and Start
 * hides the reset panel, moves the button holders to y -585, shrinks the title and planet, and
 * sets the sound, music and quality icons from GameSettings.instance. Each settings press writes
 * its new value through GameSettings, refreshes the matching icons and replays a pulse tween that
 * Start builds and pauses. Exit, reset cancel and reset confirm set exitStarted, then after a
 * short Invoke delay they kill all tweens and load a scene through MadLevel. The reset button only
 * swaps the settings panel for the reset panel.
 */
using UnityEngine;
using MadLevelManager;
using DG.Tweening;

/// <summary>
/// Settings screen. Every press handler checks exitStarted. Once an exit, a cancelled or a
/// confirmed reset starts, no other press takes effect until the next scene loads.
/// </summary>
public class MenuSettingsControl : MonoBehaviour {	// This script controls the settings menu.
	private GameObject soundOn;
	private GameObject soundOff;
	private GameObject musicOn;
	private GameObject musicOff;
	private GameObject fairCheck;
	private GameObject goodCheck;
	private GameObject bestCheck;
	private Transform soundButtonHolder;
	private Transform musicButtonHolder;
	private Transform qualityButtonHolder;
	private Transform resetButtonHolder;
	private Transform soundButton;
	private Transform musicButton;
	private Transform fairButton;
	private Transform goodButton;
	private Transform bestButton;
	private Transform resetButton;
	private Transform exitButton;
	private Transform planet;
	private bool exitStarted;
	private Transform titleTransform;
	private GameObject resetPanel;
	private GameObject settingsPanel;
	private Transform resetCancelButton;
	private Transform resetConfirmButton;
	private UISprite exitButtonSprite;

	/// <summary>
	/// GameObject.Find returns only active objects, so each named object must be active when Awake
	/// runs. ResetPanel is found here before Start deactivates it. If any name is missing, the
	/// chained GetComponent call throws.
	/// </summary>
	void Awake () {
		soundOn = GameObject.Find ("SoundOnIcon");
		soundOff = GameObject.Find ("SoundOffIcon");
		musicOn = GameObject.Find ("MusicOnIcon");
		musicOff = GameObject.Find ("MusicOffIcon");
		fairCheck = GameObject.Find ("FairCheck");
		goodCheck = GameObject.Find ("GoodCheck");
		bestCheck = GameObject.Find ("BestCheck");
		titleTransform = GameObject.Find ("Title").GetComponent <Transform> ();

		soundButtonHolder = GameObject.Find ("SoundButtonHolder").GetComponent <Transform> ();
		musicButtonHolder = GameObject.Find ("MusicButtonHolder").GetComponent <Transform> ();
		qualityButtonHolder = GameObject.Find ("QualityButtonHolder").GetComponent <Transform> ();
		resetButtonHolder = GameObject.Find ("ResetButtonHolder").GetComponent <Transform> ();

		soundButton = GameObject.Find ("SoundButton").GetComponent <Transform> ();
		musicButton = GameObject.Find ("MusicButton").GetComponent <Transform> ();
		fairButton = GameObject.Find ("FairButton").GetComponent <Transform> ();
		goodButton = GameObject.Find ("GoodButton").GetComponent <Transform> ();
		bestButton = GameObject.Find ("BestButton").GetComponent <Transform> ();
		resetButton = GameObject.Find ("ResetButton").GetComponent <Transform> ();
		exitButton = GameObject.Find ("ExitButton").GetComponent <Transform> ();
		planet = GameObject.Find ("Planet").GetComponent <Transform>();

		resetPanel = GameObject.Find ("ResetPanel");
		settingsPanel = GameObject.Find ("SettingsPanel");
		resetCancelButton = GameObject.Find ("ResetCancelButton").GetComponent <Transform> ();
		resetConfirmButton = GameObject.Find ("ResetConfirmButton").GetComponent <Transform> ();
		exitButtonSprite = GameObject.Find ("ExitButtonOuter").GetComponent <UISprite> ();
	}

	void Start () {
		// The panel is deactivated only after Awake has stored it, so resetPanel still refers to
		// it while it is hidden.
		resetPanel.SetActive (false);
		resetPanel.transform.position = new Vector3 (0.0f, -585.0f, 0.0f);
		soundButtonHolder.transform.position = new Vector3 (0.0f, -585.0f, 0.0f);
		musicButtonHolder.transform.position = new Vector3 (0.0f, -585.0f, 0.0f);
		qualityButtonHolder.transform.position = new Vector3 (0.0f, -585.0f, 0.0f);
		resetButtonHolder.transform.position = new Vector3 (0.0f, -585.0f, 0.0f);
		planet.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
		exitStarted = false;
		// Any soundSetting other than 0 shows the on icon. Music below follows the same rule.
		if (GameSettings.instance.soundSetting == 0) {
			soundOn.SetActive (false);
			soundOff.SetActive (true);
		}
		else {
			soundOn.SetActive (true);
			soundOff.SetActive (false);
		}
		if (GameSettings.instance.musicSetting == 0) {
			musicOn.SetActive (false);
			musicOff.SetActive (true);
		}
		else {
			musicOn.SetActive (true);
			musicOff.SetActive (false);
		}
		SetChecks ();
		titleTransform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
		titleTransform.DOScale (new Vector3 (1.0f, 1.0f, 1.0f), 1.0f).SetEase (Ease.OutBounce);

		// Each button tween scales to 1.5 over 0.125 s and yoyos back once (2 loops), so a press
		// pulses 1 → 1.5 → 1 over 0.25 s. It is paused at once, so it plays only when a handler
		// calls DORestart.
		fairButton.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		fairButton.DOScale (new Vector3 (1.5f, 1.5f, 1.5f), 0.125f).SetEase (Ease.InOutQuad).SetLoops (2, LoopType.Yoyo);
		fairButton.DOPause ();
		goodButton.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		goodButton.DOScale (new Vector3 (1.5f, 1.5f, 1.5f), 0.125f).SetEase (Ease.InOutQuad).SetLoops (2, LoopType.Yoyo);
		goodButton.DOPause ();
		bestButton.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		bestButton.DOScale (new Vector3 (1.5f, 1.5f, 1.5f), 0.125f).SetEase (Ease.InOutQuad).SetLoops (2, LoopType.Yoyo);
		bestButton.DOPause ();

		soundButton.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		soundButton.DOScale (new Vector3 (1.5f, 1.5f, 1.5f), 0.125f).SetEase (Ease.InOutQuad).SetLoops (2, LoopType.Yoyo);
		soundButton.DOPause ();
		musicButton.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		musicButton.DOScale (new Vector3 (1.5f, 1.5f, 1.5f), 0.125f).SetEase (Ease.InOutQuad).SetLoops (2, LoopType.Yoyo);
		musicButton.DOPause ();
	}

	/// <summary>
	/// Shows only the check that matches qualitySetting 0, 1 or 2. Any other value leaves all three
	/// checks as they were.
	/// </summary>
	void SetChecks () {
		if (GameSettings.instance.qualitySetting == 0) {
			fairCheck.SetActive (true);
			goodCheck.SetActive (false);
			bestCheck.SetActive (false);
		}
		if (GameSettings.instance.qualitySetting == 1) {
			fairCheck.SetActive (false);
			goodCheck.SetActive (true);
			bestCheck.SetActive (false);
		}
		if (GameSettings.instance.qualitySetting == 2) {
			fairCheck.SetActive (false);
			goodCheck.SetActive (false);
			bestCheck.SetActive (true);
		}
	}

	void Update () {
		// Escape does the same as the exit button, except that it skips PlayerPrefs.Save and does
		// not enable the exit sprite.
		if (Input.GetKeyDown (KeyCode.Escape) && exitStarted == false) {
			exitStarted = true;
			SoundControl.Play (11);
			exitButton.DOScale (new Vector3 (1.5f, 1.5f, 1.5f), 0.125f).SetEase (Ease.InOutQuad);
			// The 0.15 s delay lets the 0.125 s press scale finish before the scene changes.
			Invoke ("ExitSettings", 0.15f);
		}
	}

	public void FairButtonPressed () {
		if (!exitStarted) {
			GameSettings.instance.SetQualitySetting (0);
			SetChecks ();
			SoundControl.Play (11);
			// Replays the pulse tween created in Start from its beginning.
			fairButton.DORestart (true);
		}
	}

	public void GoodButtonPressed () {
		if (!exitStarted) {
			GameSettings.instance.SetQualitySetting (1);
			SetChecks ();
			SoundControl.Play (11);
			goodButton.DORestart (true);
		}
	}

	public void BestButtonPressed () {
		if (!exitStarted) {
			GameSettings.instance.SetQualitySetting (2);
			SetChecks ();
			SoundControl.Play (11);
			bestButton.DORestart (true);
		}
	}

	public void ExitButtonPressed () {
		if (!exitStarted) {
			exitStarted = true;
			// Writes PlayerPrefs to storage before the scene is left.
			PlayerPrefs.Save ();
			SoundControl.Play (11);
			exitButtonSprite.enabled = true;
			exitButton.DOScale (new Vector3 (1.5f, 1.5f, 1.5f), 0.125f).SetEase (Ease.InOutQuad);
			Invoke ("ExitSettings", 0.15f);
		}
	}

	void ExitSettings () {
		// Kills every DOTween tween, including the paused button pulses, before MenuMain loads.
		DOTween.KillAll ();
		MadLevel.LoadLevelByName ("MenuMain");
	}

	public void SoundButtonPressed () {
		if (!exitStarted) {
			if (GameSettings.instance.soundSetting == 0) {
				GameSettings.instance.SetSoundSetting (1);
				soundOn.SetActive (true);
				soundOff.SetActive (false);
				// The click plays only when sound is being turned on, so turning sound off is
				// silent.
				SoundControl.Play (11);
			}
			else {
				GameSettings.instance.SetSoundSetting (0);
				soundOn.SetActive (false);
				soundOff.SetActive (true);
			}
			soundButton.DORestart (true);
		}
	}
	
	public void MusicButtonPressed () {
		if (!exitStarted) {
			if (GameSettings.instance.musicSetting == 0) {
				GameSettings.instance.SetMusicSetting (1);
				musicOn.SetActive (true);
				musicOff.SetActive (false);
				// Music starts or stops immediately, and the click plays in both branches.
				SoundControl.PlayMenuMusic ();
				SoundControl.Play (11);
			} 
			else {
				GameSettings.instance.SetMusicSetting (0);
				musicOn.SetActive (false);
				musicOff.SetActive (true);
				SoundControl.StopMenuMusic ();
				SoundControl.Play (11);
			}
			musicButton.DORestart (true);
		}
	}

	public void ResetButtonPressed () {
		// This does not set exitStarted, so other presses still work during the 0.15 s before the
		// panels swap, and a second press schedules another swap.
		if (!exitStarted) {
			SoundControl.Play (11);
			Invoke ("AfterResetButtonPressed", 0.15f);
			resetButton.DOScale (new Vector3 (1.5f, 1.5f, 1.0f), 0.125f).SetEase (Ease.InOutQuad);
		}
	}

	void AfterResetButtonPressed () {
		settingsPanel.SetActive (false);
		resetPanel.SetActive (true);
	}

	public void ResetCancelButtonPressed () {
		if (!exitStarted) {
			exitStarted = true;
			SoundControl.Play (11);
			resetCancelButton.DOScale (new Vector3 (1.5f, 1.5f, 1.0f), 0.125f).SetEase (Ease.InOutQuad);
			Invoke ("AfterResetCancelButtonPressed", 0.125f);
		}
	}

	/// <summary>
	/// Cancel reloads MenuSettings itself, so Start runs again and shows the settings panel with
	/// the reset panel hidden.
	/// </summary>
	void AfterResetCancelButtonPressed () {
		DOTween.KillAll ();
		MadLevel.LoadLevelByName ("MenuSettings");
	}

	public void ResetConfirmButtonPressed () {	// Reset progress.
		if (!exitStarted) {
			exitStarted = true;
			SoundControl.Play (11);
			resetConfirmButton.DOScale (new Vector3 (1.5f, 1.5f, 1.0f), 0.125f).SetEase (Ease.InOutQuad);
			Invoke ("AfterResetConfirmButtonPressed", 0.125f);
		}
	}

	/// <summary>
	/// The MadLevel profile is reset and saved before the tweens are killed and MenuMain loads.
	/// </summary>
	void AfterResetConfirmButtonPressed () {
		MadLevelProfile.Reset ();
		MadLevelProfile.Save ();
		DOTween.KillAll ();
		MadLevel.LoadLevelByName ("MenuMain");
	}
}
