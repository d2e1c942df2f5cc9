/*
 * Runs a level from setup to exit. Awake caches the scene's UI and helpers by name. PrepareLevel
 * works out the level type from which entry and exit objects exist, places the player and starts
 * one of three intros. AfterIntro or ExitVehicle then hand control to the player. While gameState
 * equals GameState.STAGE, Update drains fuel, counts time and frames, and redraws the progress and
 * fuel bars. LevelComplete awards the time medal, records progress and planet unlocks, and
 * schedules LoadNextLevel, which clears timers, tweens and sounds before loading the next scene.
 */
using UnityEngine;
using MadLevelManager;
using DG.Tweening;

public class GameControl : MonoBehaviour
{
	CacheControl cacheApp;
	PlayerControl playerApp;
	CameraFollow cameraFollowApp;
	DropShipControl dropShipApp;
	UFOSpawnControl ufoApp;
	LevelControl levelApp;
	PlayerTeleportControl playerTeleportApp;
	
	/// <summary>
	/// World x at which the progress bar reads full; FindStartEnd sets it from the exit teleporter
	/// or the drop ship position.
	/// </summary>
	public float goalPosition;
	/// <summary>
	/// Fraction from 0 to 1 of the way from the start position to goalPosition, clamped in
	/// GuiUpdate.
	/// </summary>
	public float progressPosition;
	/// <summary>
	/// Remaining fuel as a fraction of fuelStart; below 0.25 Update plays the low fuel sound once
	/// and flashes the fuel bar.
	/// </summary>
	public float fuelPosition;
	
	GameObject player;
	GameObject cameraHolder;
	GameObject vehicleIcon;
	GameObject playerShadow;
	GameObject dropShip;
	GameObject startPosition;
	public GameObject gameMenu;
	public GameObject levelRestartMenu;
	GameObject levelNameText;
	GameObject levelCompleteText;
	GameObject levelCompleteText2;
	GameObject planetFinishedText;
	GameObject planetUnlockText;
	GameObject levelAceText;
	GameObject levelTips;
	GameObject playerTeleport;
	GameObject uiGame;
	
	public Transform entryPoint;
	Transform exitPoint;
	
	UIProgressBar progressBarInside;
	UIProgressBar fuelBarInside;

	float levelTime;
	float updateTime;
	/// <summary>
	/// Fuel is counted in seconds, because each STAGE frame takes Time.deltaTime off it, so a level
	/// fuel of 60 lasts 60 seconds of play.
	/// </summary>
	float fuel;
	float fuelStart;
	/// <summary>
	/// Sawtooth from 0 to just over 0.7 that drives the fuel bar's red channel while fuel is low.
	/// </summary>
	float fuelFlashTime;

	UISprite fuelBar;
	UILabel levelTimeText;
	UILabel levelTipLabel;
	UILabel levelTipLabel2;
	
	LevelNameControl levelNameApp;
	LevelCompleteText levelCompleteTextApp;
	LevelCompleteText2 levelCompleteTextApp2;
	PlanetFinishedText planetFinishedTextApp;
	PlanetUnlockText planetUnlockTextApp;
	LevelAceText levelAceTextApp;
	
	GameObject landingShadow;

	int terrainLayer;
	public bool levelRestart;
	/// <summary>
	/// Set to 1 while the intro runs, to GameState.STAGE in AfterIntro and to 5 in LevelComplete,
	/// and tested against 4 in Update; only the STAGE value makes Update spend fuel and time.
	/// </summary>
	public int gameState;
	
	bool lowFuelSound;

	/// <summary>
	/// Together with frameCount, gives the average frame rate that LoadNextLevel reports as
	/// frameCount / frameTime.
	/// </summary>
	public float frameTime;
	public int frameCount;
	/// <summary>
	/// Set to 0, 1 or 2 by FindStartEnd; it picks the intro in PrepareLevel and the sound and load
	/// delay in LevelComplete.
	/// </summary>
	public int introType;
	
	public GoogleAnalyticsV3 googleAnalytics;

	public Transform playerTransform;
	public Rigidbody playerRigidbody;
	public Transform shot2Offset;
	
	Light mainLight;

	public bool timerEnabled;
	public bool fpsEnabled;

	GameObject keyboardHelp;
	Transform keyboardHelpTransform;
	public bool keyboardHelpActive;
	bool touchScreen;
	GameObject touchButtons;
	
	/// <summary>
	/// Every lookup is done once, by name. GameObject.Find returns only active objects, so this
	/// must run before Start and ResetGameElements deactivate the labels, tips, menus and keyboard
	/// help held here. A missing name makes the chained GetComponent throw.
	/// </summary>
	void Awake()
	{
		cacheApp = GameObject.Find("CacheHolder").GetComponent<CacheControl>();
		
		ufoApp = GameObject.Find("UFOSpawn").GetComponent<UFOSpawnControl>();
		
		progressBarInside = GameObject.Find("ProgressBarInside").GetComponent<UIProgressBar>();
		fuelBarInside = GameObject.Find("FuelBarInside").GetComponent<UIProgressBar>();
		
		vehicleIcon = GameObject.Find("VehicleIcon");
		
		cameraHolder = GameObject.Find("CameraHolder");
		cameraFollowApp = cameraHolder.GetComponent<CameraFollow>();
		
		levelTimeText = GameObject.Find("LevelTimeText").GetComponent<UILabel>();
		
		// Transform.FindChild also reaches inactive children, which GameObject.Find would not.
		gameMenu = GameObject.Find("UIGame").transform.FindChild("GameMenu").gameObject;
		levelRestartMenu = GameObject.Find("UIGame").transform.FindChild("LevelRestartMenu").gameObject;
		
		mainLight = GameObject.Find("Light").GetComponent<Light>();
		
		fuelBar = GameObject.Find("FuelBar").GetComponent<UISprite>();
		
		uiGame = GameObject.Find("UIGame");
		
		levelCompleteText = GameObject.Find("LevelCompleteText");
		levelCompleteTextApp = GameObject.Find("LevelCompleteText").GetComponent<LevelCompleteText>();
		
		levelCompleteText2 = GameObject.Find("LevelCompleteText2");
		levelCompleteTextApp2 = GameObject.Find("LevelCompleteText2").GetComponent<LevelCompleteText2>();
		
		levelAceText = GameObject.Find("LevelAceText");
		levelAceTextApp = GameObject.Find("LevelAceText").GetComponent<LevelAceText>();
		
		levelNameText = GameObject.Find("LevelNameText");
		levelNameApp = GameObject.Find("LevelNameText").GetComponent<LevelNameControl>();
		
		planetFinishedText = GameObject.Find("PlanetFinishedText");
		planetFinishedTextApp = planetFinishedText.GetComponent<PlanetFinishedText>();
		
		planetUnlockText = GameObject.Find("PlanetUnlockText");
		planetUnlockTextApp = planetUnlockText.GetComponent<PlanetUnlockText>();
		
		startPosition = GameObject.Find("StartPosition"); 
		
		levelTipLabel = GameObject.Find("TipText").GetComponent<UILabel>();
		levelTipLabel2 = GameObject.Find("TipText2").GetComponent<UILabel>();
		levelTips = GameObject.Find("Tips");
		
		terrainLayer = LayerMask.NameToLayer("Terrain");
		
		keyboardHelp = GameObject.Find("KeyboardHelp");
		keyboardHelpTransform = GameObject.Find("KeyboardHelp").GetComponent<Transform>();
		
		touchButtons = GameObject.Find("TouchButtons");
	}
		
	void Start()
	{
		// Both flags are forced off here, so the timer and frame rate labels are hidden at startup
		// whatever the Inspector holds.
		fpsEnabled = false;
		timerEnabled = false;
		touchScreen = true;
		
		if (timerEnabled == false)
		{
		GameObject.Find("LevelTimeText").SetActive(false);
		}
		
		if (fpsEnabled == false)
		{
		GameObject.Find("FPSText").SetActive(false);
		}
		
		keyboardHelp.SetActive(false);
		
		Application.targetFrameRate = 60;
		ResetGameElements();
		DOTween.Init();
	}
	
	/// <summary>
	/// Hides the level UI and stops camera following; PrepareLevel calls this first, turns uiGame
	/// back on later, and AfterIntro or ExitVehicle turns following back on.
	/// </summary>
	public void ResetGameElements()
	{
		levelTips.SetActive(false);

		levelNameText.SetActive(false);
		planetFinishedText.SetActive(false);
		planetUnlockText.SetActive(false);
		
		gameMenu.SetActive(false);
		levelRestartMenu.SetActive(false);

		uiGame.SetActive(false);
		
		cameraFollowApp.enabled = false;
	}

	/// <summary>
	/// Clears per-level runtime state before a scene change. CancelInvoke drops any pending
	/// SongStart or LoadNextLevel on this component, audio is unpaused, and Time.timeScale is set
	/// back to 1 so the next level runs at normal speed.
	/// </summary>
	public void ResetLevelElements()
	{
		CancelInvoke();
		
		SoundControl.StopSounds();
		AudioListener.pause = false;
		
		ufoApp.enabled = false;	
		DOTween.KillAll();

		Time.timeScale = 1;
	}

	/// <summary>
	/// Per-level objects are found again on each call because they belong to the loaded scene.
	/// FindStartEnd must come before the intro branch, since it sets introType, entryPoint,
	/// startPosition, goalPosition and dropShipApp, all of which are used there.
	/// </summary>
	public void PrepareLevel()
	{
		shot2Offset = GameObject.Find("Shot2Offset").transform;
		
		// A StarDome object in the scene selects the darker night lighting and night vehicle
		// materials.
		if (GameObject.Find("StarDome") != null)
		{
			RenderSettings.ambientLight = new Color(0.4f, 0.4f, 0.4f);
			mainLight.intensity = 0.12f;
			MaterialControl.SetNightVehicle();
		}
		else
		{
			RenderSettings.ambientLight = new Color(0.353f, 0.353f, 0.353f);
			mainLight.intensity = 0.33f;
			MaterialControl.SetDayVehicle();
		}
		
		ResetGameElements();
	
		cacheApp.ResetCache();
		
		FindStartEnd();
		ButtonControl.ButtonsInit();
		
		levelApp = GameObject.Find("LevelHolder").GetComponent<LevelControl>();
	
		MaterialControl.AssignTextures();
		MaterialControl.ActivateMaterialFlash();
		
		player = GameObject.Find("Player");
		playerApp = player.GetComponent<PlayerControl>();
		playerRigidbody = player.GetComponent<Rigidbody>();
		playerTransform = player.GetComponent<Transform>();
		playerTeleportApp = GameObject.Find("PlayerTeleport").GetComponent<PlayerTeleportControl>();
		playerTeleport = GameObject.Find("PlayerTeleport");
		playerShadow = GameObject.Find("PlayerShadow");
		playerApp.PlayerInit();
		
		googleAnalytics.LogEvent(MadLevel.currentLevelName, "Started", "Level", 1);
		
		GuiReset();
		
		ufoApp.ResetUfoSpawn();
		ufoApp.enabled = false;
		
		uiGame.SetActive(true);
		
		CameraControl.CameraInit();
		cameraFollowApp.CameraFollowInit();
		
		levelTime = 0;
		
		frameCount = 0;
		frameTime = 0;

		levelNameApp.LevelNameActivate();
		
		levelTipLabel.text = levelApp.levelTip;
		levelTipLabel2.text = levelApp.levelTip;
		
		// fuelStart keeps the full amount so GuiUpdate can show the remaining fuel as a fraction.
		fuelStart = levelApp.fuel;

		fuel = fuelStart;
		
		fuelBar.color = new Color(0.75f,0,0);

		// Resetting these keeps a previous attempt's low fuel flash and sound from carrying into
		// this one.
		fuelPosition = 1;
		
		lowFuelSound = false;

		// This state holds through the intro; AfterIntro later switches to GameState.STAGE, the
		// state in which Update advances time and fuel.
		gameState = 1;
		
		playerShadow.SetActive(false);
	
		levelCompleteText.SetActive(false);
		levelCompleteText2.SetActive(false);
		levelAceText.SetActive(false);
		
		ButtonControl.buttonsPressed = false;
		
		MenuGameControl.instance.MenuGameInit();

		// Drop ship levels: a first attempt plays the landing intro, with the player 4 units right
		// of and 2 units above the ship and music 11 seconds later. A restart parks the ship, puts
		// the landing shadow on the terrain layer, and goes straight to AfterIntro.
		if (introType == 0)
		{
			if (levelRestart == false)
			{
			player.transform.position = new Vector3(entryPoint.position.x + 4.0f, entryPoint.position.y + 2.0f, 0);
			dropShipApp.EntryDropship();
			CameraControl.IntroZoom();
			SoundControl.Play(4);
			Invoke("SongStart", 11.0f);
			}			
			else
			{
			landingShadow = GameObject.Find("LandingShadow");
			dropShipApp.StaticDropship();
			landingShadow.layer = terrainLayer;
			player.transform.position = startPosition.transform.position;
			AfterIntro();
			} 
		}
		
		// Teleport-start levels place the player at startPosition and set the camera 14.15 right
		// and 7.93 up from the entry teleporter while the teleport-in plays.
		if (introType == 1)
		{
		player.transform.position = startPosition.transform.position;
		cameraHolder.transform.position = new Vector3(entryPoint.position.x + 14.15f, entryPoint.position.y + 7.93f);
		playerTeleport.SetActive(true);
		SoundControl.Play(3);
		playerTeleportApp.TeleportIn();
		}
		
		// Same teleport entry as type 1, plus the drop ship's ExitDropship call and another camera
		// reset before the camera is positioned.
		if (introType == 2)
		{
		player.transform.position = startPosition.transform.position;
		
		CameraControl.CameraInit();
		cameraHolder.transform.position = new Vector3(entryPoint.position.x + 14.15f, entryPoint.position.y + 7.93f);
		
		dropShipApp.ExitDropship();
		playerTeleport.SetActive(true);
		SoundControl.Play(3);
		playerTeleportApp.TeleportIn();
		}
	}

	/// <summary>
	/// Hands control to the player. It centres the camera 5.5 units above the start and enables UFO
	/// spawning and camera following from zero x velocity. It then enters GameState.STAGE so Update
	/// starts timing, and queues the next song for 2 seconds later.
	/// </summary>
	public void AfterIntro()
	{
		cameraHolder.transform.position = new Vector3(startPosition.transform.position.x, startPosition.transform.position.y + 5.5f);
		playerApp.PlayerActivate();
		KeyboardShow();
		SoundControl.Play(20);
		ufoApp.enabled = true;
		cameraFollowApp.xVelocity = 0;
		cameraFollowApp.enabled = true;
		gameState = GameState.STAGE;
		Invoke("SongStart", 2.0f);
	}

	public void KeyboardHide()
	{
	}

	void KeyboardShow()
	{
	}

	void SongStart()
	{
		SoundControl.PlayNextSong();
	}
	
	/// <summary>
	/// A second way into play beside AfterIntro: it reactivates the player, launches it right at 12
	/// units per second, and turns on following, UFOs and the shadow. It leaves gameState as it is.
	/// </summary>
	public void ExitVehicle()
	{
		playerApp.PlayerActivate();
		cameraFollowApp.enabled = true;
		player.rigidbody.velocity = Vector3.right * 12.0f;
		ufoApp.enabled = true;
		playerShadow.SetActive(true);
	} 

	/// <summary>
	/// Classifies the level by which named objects exist: drop ship with exit gives 0, entry with
	/// exit gives 1, and drop ship with entry gives 2. The pairs are tested in that order, so a
	/// scene holding all three counts as 0. If no pair matches, introType keeps its previous value.
	/// </summary>
	void FindStartEnd()
	{
		//-------------------types of levels-------------------
		if (GameObject.Find("DropShip") != null && GameObject.Find("TeleportExit") != null)
		introType = 0;
		else if (GameObject.Find("TeleportEnter") != null && GameObject.Find("TeleportExit") != null)
		introType = 1;
		else if (GameObject.Find("DropShip") != null && GameObject.Find("TeleportEnter") != null)
		introType = 2;
		//-------------------dropship exit in non-station levels--------
		if (introType == 0)
		{
		dropShip = GameObject.Find("DropShip");
		dropShipApp = dropShip.GetComponent<DropShipControl>();
		entryPoint = dropShip.transform;
		exitPoint = GameObject.Find("TeleportExit").transform;
		// Example: a drop ship at x = 100 gives a start at x = 118.48, and an exit at x = 500
		// gives a goal of 496.2.
		startPosition.transform.position = new Vector3(entryPoint.position.x + 18.48f, entryPoint.position.y, 0);
		goalPosition = exitPoint.position.x - 3.8f;
		}
		//-------------------level start from station enter------------
		if (introType == 1)
		{
		entryPoint = GameObject.Find("TeleportEnter").transform;
		exitPoint = GameObject.Find("TeleportExit").transform;
		startPosition.transform.position = new Vector3(entryPoint.position.x + 14.15f, entryPoint.position.y + 2.44f, 0);
		goalPosition = exitPoint.position.x - 3.8f;
		}
		//-------------------level start from dropship inside station------------
		if (introType == 2)
		{
		dropShip = GameObject.Find("DropShip");
		dropShipApp = dropShip.GetComponent<DropShipControl>();
		entryPoint = GameObject.Find("TeleportEnter").transform;
		startPosition.transform.position = new Vector3(entryPoint.position.x + 14.15f, entryPoint.position.y + 2.44f, 0);
		// Levels with no exit teleporter put the goal 12 units left of the drop ship; exitPoint is
		// not assigned in this branch.
		goalPosition = dropShip.transform.position.x - 12.0f;
		}
	}

	/// <summary>
	/// Shows the completion text, awards the time medal, and saves progress through
	/// SetLevelComplete. It then loads the next level after 3 seconds, or after 5 seconds for
	/// introType 2.
	/// </summary>
	public void LevelComplete()
	{
		gameState = 5;
		
		if (introType == 0 || introType == 1)
		{
		SoundControl.Play(3);
		}
		
		levelCompleteTextApp.InitText();
		levelCompleteTextApp2.InitText();

		// An aceTime of 0 gives no medal; otherwise finishing within aceTime earns medal1, e.g.
		// 41.9 s against an ace time of 45.
		if (levelApp.aceTime != 0 && levelTime <= levelApp.aceTime)
		{
			levelAceTextApp.InitText();

			MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "medal1", true);
			
			// When nine levels of the current group hold medal1, that group's planet menu entry
			// gets medal1 too; group names not listed below are left unchanged.
			if (new MadLevelQuery()
				.ForGroup(MadLevel.currentGroupName)
				.OfLevelType(MadLevel.Type.Level)
				.SelectProperty("medal1")
				.CountEnabled() == 9)
				{
					if (MadLevel.currentGroupName == "MARS")
					MadLevelProfile.SetLevelBoolean("MenuMars", "medal1", true);
					if (MadLevel.currentGroupName == "JUPITER")
					MadLevelProfile.SetLevelBoolean("MenuJupiter", "medal1", true);
					if (MadLevel.currentGroupName == "MERCURY")
					MadLevelProfile.SetLevelBoolean("MenuMercury", "medal1", true);
					if (MadLevel.currentGroupName == "NEPTUNE")
					MadLevelProfile.SetLevelBoolean("MenuNeptune", "medal1", true);
					if (MadLevel.currentGroupName == "SATURN")
					MadLevelProfile.SetLevelBoolean("MenuSaturn", "medal1", true);
					if (MadLevel.currentGroupName == "URANUS")
					MadLevelProfile.SetLevelBoolean("MenuUranus", "medal1", true);
					if (MadLevel.currentGroupName == "VENUS")
					MadLevelProfile.SetLevelBoolean("MenuVenus", "medal1", true);
					if (MadLevel.currentGroupName == "PLUTO")
					MadLevelProfile.SetLevelBoolean("MenuPluto", "medal1", true);
				}
		}

		SetLevelComplete();
		
		if (introType == 0 || introType == 1)
		{
		Invoke("LoadNextLevel", 3.0f);
		}
		
		if (introType == 2)
		{
		Invoke("LoadNextLevel", 5.0f);
		}
	}
	
	/// <summary>
	/// Each planet's ninth level returns to the planet menu, and any other level loads the next
	/// one. The logged frame rate is the average over the level, e.g. 3600 frames in 60 s gives 60.
	/// </summary>
	void LoadNextLevel()
	{
		ResetLevelElements();
		googleAnalytics.LogEvent(MadLevel.currentLevelName, "Completed", "Level", 1);
		googleAnalytics.LogEvent(MadLevel.currentLevelName, "FrameRate", "Level", (int)(frameCount / frameTime));
		DOTween.KillAll();
		if (MadLevel.currentLevelName == "MARS-9" || MadLevel.currentLevelName == "JUPITER-9" || MadLevel.currentLevelName == "MERCURY-9" || MadLevel.currentLevelName == "NEPTUNE-9" || MadLevel.currentLevelName == "SATURN-9" || MadLevel.currentLevelName == "URANUS-9" || MadLevel.currentLevelName == "VENUS-9" || MadLevel.currentLevelName == "PLUTO-9")
		{
		MadLevel.LoadLevelByName("MenuPlanets");
		}
		else
		{
		MadLevel.LoadNext();
		}
	}

	/// <summary>
	/// For a planet's ninth level, only the first completion marks the planet menu entry complete,
	/// shows the finished text and unlocks one more planet. Every call then marks the current level
	/// completed and saves the profile.
	/// </summary>
	void SetLevelComplete()
	{
		if (MadLevel.currentLevelName == "MARS-9" || MadLevel.currentLevelName == "JUPITER-9" || MadLevel.currentLevelName == "MERCURY-9" || MadLevel.currentLevelName == "NEPTUNE-9" || MadLevel.currentLevelName == "SATURN-9" || MadLevel.currentLevelName == "URANUS-9" || MadLevel.currentLevelName == "VENUS-9" || MadLevel.currentLevelName == "PLUTO-9")
		{
			if (MadLevel.currentLevelName == "MARS-9")
			{
				if (MadLevelProfile.IsCompleted("MenuMars") == false)
				{
				MadLevelProfile.SetCompleted("MenuMars", true);
				planetFinishedTextApp.InitText();
				UnlockNextPlanet();
				}	
			} 
			if (MadLevel.currentLevelName == "JUPITER-9")
			{
				if (MadLevelProfile.IsCompleted("MenuJupiter") == false)
				{
				MadLevelProfile.SetCompleted("MenuJupiter", true);
				planetFinishedTextApp.InitText();
				UnlockNextPlanet();
				}	
			}
			if (MadLevel.currentLevelName == "MERCURY-9")
			{
				if (MadLevelProfile.IsCompleted("MenuMercury") == false)
				{
				MadLevelProfile.SetCompleted("MenuMercury", true);
				planetFinishedTextApp.InitText();
				UnlockNextPlanet();
				}	
			}	 
			if (MadLevel.currentLevelName == "NEPTUNE-9")
			{
				if (MadLevelProfile.IsCompleted("MenuNeptune") == false)
				{
				MadLevelProfile.SetCompleted("MenuNeptune", true);
				planetFinishedTextApp.InitText();
				UnlockNextPlanet();
				}	
			}
			if (MadLevel.currentLevelName == "SATURN-9")
			{
				if (MadLevelProfile.IsCompleted("MenuSaturn") == false)
				{
				MadLevelProfile.SetCompleted("MenuSaturn", true);
				planetFinishedTextApp.InitText();
				UnlockNextPlanet();
				}	
			}
			if (MadLevel.currentLevelName == "URANUS-9")
			{
				if (MadLevelProfile.IsCompleted("MenuUranus") == false)
				{
				MadLevelProfile.SetCompleted("MenuUranus", true);
				planetFinishedTextApp.InitText();
				UnlockNextPlanet();
				}	
			}
			if (MadLevel.currentLevelName == "VENUS-9")
			{
				if (MadLevelProfile.IsCompleted("MenuVenus") == false)
				{
				MadLevelProfile.SetCompleted("MenuVenus", true);
				planetFinishedTextApp.InitText();
				UnlockNextPlanet();
				}	
			}
			if (MadLevel.currentLevelName == "PLUTO-9")
			{
				if (MadLevelProfile.IsCompleted("MenuPluto") == false)
				{
				MadLevelProfile.SetCompleted("MenuPluto", true);
				planetFinishedTextApp.InitText();
				UnlockNextPlanet();
				}	
			}	
		}
		
		
		MadLevelProfile.SetCompleted(MadLevel.currentLevelName, true);
		MadLevelProfile.Save();
	}
	
	/// <summary>
	/// Unlocks only the first still-locked entry in the fixed order Neptune, Saturn, Uranus, Venus,
	/// Pluto, so each first planet finish opens one more. When all five are open, nothing happens.
	/// </summary>
	void UnlockNextPlanet()
	{
		if (MadLevelProfile.IsLocked("MenuNeptune"))
		{
		MadLevelProfile.SetLocked("MenuNeptune", false);
		planetUnlockTextApp.InitText("NEPTUNE");
		}
		else if (MadLevelProfile.IsLocked("MenuSaturn"))
		{
		MadLevelProfile.SetLocked("MenuSaturn", false);
		planetUnlockTextApp.InitText("SATURN");
		}
		else if (MadLevelProfile.IsLocked("MenuUranus"))
		{
		MadLevelProfile.SetLocked("MenuUranus", false);
		planetUnlockTextApp.InitText("URANUS");
		}
		else if (MadLevelProfile.IsLocked("MenuVenus"))
		{
		MadLevelProfile.SetLocked("MenuVenus", false);
		planetUnlockTextApp.InitText("VENUS");
		}
		else if (MadLevelProfile.IsLocked("MenuPluto"))
		{
		MadLevelProfile.SetLocked("MenuPluto", false);
		planetUnlockTextApp.InitText("PLUTO");
		}
	}

	/// <summary>
	/// In the STAGE state each frame's duration is added to the timers and taken off fuel; once
	/// fuel reaches 0 or below, PlayerDestruction is called.
	/// </summary>
	void Update()
	{
		if (gameState == GameState.STAGE)
		{
		levelTime += Time.deltaTime;
		updateTime += Time.deltaTime;
		fuel -= Time.deltaTime;
		frameTime += Time.deltaTime;
		frameCount++;
		GuiUpdate();
			if (fuel <= 0)
			{
				playerApp.PlayerDestruction();
			}
		}
		
		// The low fuel warning also runs in state 4. Its sound plays once per attempt because
		// lowFuelSound is reset only in PrepareLevel.
		if (gameState == GameState.STAGE || gameState == 4)
		{
			if (fuelPosition < 0.25f)
			{
				if (lowFuelSound == false)
				{
				lowFuelSound = true;
				SoundControl.Play(13);	
				}
				
				fuelFlashTime += Time.deltaTime;
				// Red rises from 0.3 to about 1.0 over 0.7 s and then drops back, giving a
				// repeating pulse.
				fuelBar.color = new Color(fuelFlashTime + 0.3f, 0, 0);
				
				if (fuelFlashTime > 0.7f)
				{
					fuelFlashTime = 0.0f;
				}
			}
		}
	}

	/// <summary>
	/// Example: start x 10, goal x 110 and player x 60 give progress 0.5. That puts the icon at
	/// local x 0 on its 260-wide track starting at -130, and the bar at 0.45, since the bar fills
	/// only to 0.9.
	/// </summary>
	void GuiUpdate()
	{
		// A player x of exactly 0 is treated as not yet placed and shows zero progress.
		if (player.transform.position.x != 0)
		{
		progressPosition = (player.transform.position.x - startPosition.transform.position.x) / (goalPosition - startPosition.transform.position.x);
			if (progressPosition > 1)
			{
			progressPosition = 1;
			} 
			if (progressPosition < 0)
			{
			progressPosition = 0;
			} 
		vehicleIcon.transform.localPosition = new Vector3(-130, 73.7f, 0) + new Vector3(progressPosition * 260, 0, 0);
		progressBarInside.value = progressPosition * 0.9f;
		}
		else
		{
		progressPosition = 0;
		vehicleIcon.transform.localPosition = new Vector3(-130, 73.7f, 0);
		progressBarInside.value = progressPosition * 0.9f;
		}
		
		// A fuel value of exactly 0 leaves the fuel bar at its previous value.
		if (fuel != 0)
		{
		fuelPosition = fuel / fuelStart;
		fuelBarInside.value = fuelPosition;
		}
		
		// The label is rewritten at most every 0.1 s in a fixed three-digit form, e.g. 12.34 s
		// shows as 012.3.
		if (timerEnabled == true && updateTime > 0.1f)
		{
		updateTime = 0.0f;
        levelTimeText.text = string.Format("{0:000.0}", levelTime);
		}
	}

	/// <summary>
	/// Puts the bars, vehicle icon and timer label into their level start state before the first
	/// GuiUpdate.
	/// </summary>
	void GuiReset()
	{
		progressBarInside.value = 0;
		vehicleIcon.transform.localPosition = new Vector3(-130, 73.7f, 0);
		fuelBarInside.value = 1;
		levelTimeText.text = "000.0";
	}
}
