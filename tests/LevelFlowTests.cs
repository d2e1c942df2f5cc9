using MadLevelManager;
using UnityEngine;
using Xunit;

/// <summary>
/// A level's start, HUD and fuel, destruction, pause, completion and sound, driven through the host.
/// </summary>
public class LevelFlowTests
{
	// From the main menu to the frame the level is loaded, before its scripts start, as a scene designer sees it.
	static LevelControl Load(Driver driver, string planetMenu, string level)
	{
		driver.Run("wait 1", "tap StartButtonPressed", "wait 0.5", "icon " + planetMenu, "wait 0.5", "icon " + level);
		for (int frame = 0; frame < 60 && Application.loadedLevelName != level; frame++)
		{
			driver.Run("wait 0.0167");
		}
		return GameObject.Find("LevelHolder").GetComponent<LevelControl>();
	}

	static int Count(string printed, string line)
	{
		int count = 0;
		foreach (string each in printed.Split('\n'))
		{
			if (each == line)
			{
				count++;
			}
		}
		return count;
	}

	static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	static int Medals(string group, MadLevel.Type type)
	{
		return new MadLevelQuery().ForGroup(group).OfLevelType(type).SelectProperty("medal1").CountEnabled();
	}

	// The host's start: after the boot scenes, every registered scene, the menus and all 72 levels, loads in turn and runs.
	[Fact]
	public void EveryRegisteredSceneLoads()
	{
		using (Driver driver = new Driver())
		{
			driver.Run("wait 1");
			for (int scene = 3; scene < 88; scene++)
			{
				Application.LoadLevel(scene);
				driver.Run("wait 0.0167");
				Assert.Equal(scene, Application.loadedLevel);
				driver.Run("wait 0.05");
			}
			Assert.Equal("PLUTO-9", Application.loadedLevelName);
		}
	}

	// The drop ship landing shows the name, logs "Started", lights the day and hands over control with the level's fuel.
	[Fact]
	public void LevelStartLandsTheVehicleWithTheLevelsFuel()
	{
		using (Driver driver = new Driver())
		{
			Load(driver, "MenuMars", "MARS-1").fuel = 50;
			string printed = driver.Run("wait 0.0167");
			Assert.Contains("[analytics] MARS-1 Started Level 1", printed);
			Assert.Equal(1, Count(printed, "[sound] Sounds#4"));
			Assert.Equal("MARS-1", Find<UILabel>("LevelNameText").text);
			Assert.Equal(0.33f, Find<Light>("Light").intensity);
			Assert.Equal(1, Driver.Game.gameState);
			driver.WaitForControl();
			Assert.Contains("[sound] Sounds#20", driver.Output);
			driver.Run("wait 1");
			Assert.Equal(1 - Driver.Game.frameTime / 50, Find<UIProgressBar>("FuelBarInside").value, 3);
		}
	}

	// The teleport intro and the station intro beam the vehicle in at night or day and then give control.
	[Fact]
	public void TeleportAndStationIntrosGiveControl()
	{
		using (Driver driver = new Driver())
		{
			Load(driver, "MenuMars", "MARS-4");
			Assert.Equal(1, Count(driver.Run("wait 0.0167"), "[sound] Sounds#3"));
			Assert.Equal(0.12f, Find<Light>("Light").intensity);
			driver.WaitForControl();
			Assert.Equal(1, Driver.Game.introType);
			driver.Start();
			Load(driver, "MenuMars", "MARS-7");
			Assert.Equal(1, Count(driver.Run("wait 0.0167"), "[sound] Sounds#3"));
			Assert.Equal(0.33f, Find<Light>("Light").intensity);
			driver.WaitForControl();
			Assert.Equal(2, Driver.Game.introType);
		}
	}

	// The progress bar and vehicle icon follow the distance, fuel drains 1/s, a quarter left flashes and warns once, empty destroys once.
	[Fact]
	public void FuelDrainsWarnsAndEmptyTankDestroysOnce()
	{
		using (Driver driver = new Driver())
		{
			Load(driver, "MenuMars", "MARS-4").fuel = 4;
			driver.WaitForControl();
			driver.Run("tap PressRight", "wait 1");
			GameControl game = Driver.Game;
			float start = GameObject.Find("StartPosition").transform.position.x;
			float progress = (GameObject.Find("Player").transform.position.x - start) / (game.goalPosition - start);
			Assert.True(progress > 0);
			Assert.Equal(progress * 0.9f, Find<UIProgressBar>("ProgressBarInside").value, 3);
			Assert.Equal(-130 + progress * 260, GameObject.Find("VehicleIcon").transform.localPosition.x, 2);
			Assert.Equal(1 - game.frameTime / 4, Find<UIProgressBar>("FuelBarInside").value, 3);
			string printed = driver.Run("wait 2.2");
			Assert.NotEqual(0.75f, Find<UISprite>("FuelBar").color.r);
			Assert.Equal(GameState.STAGE, game.gameState);
			printed += driver.Run("wait 2");
			Assert.Equal(1, Count(printed, "[sound] Sounds#13"));
			Assert.Equal(4, game.gameState);
			Assert.Equal(1, Count(printed, "[sound] Sounds#12"));
			Assert.Equal(1, Count(printed, "[analytics] MARS-4 Destroyed Level 1"));
		}
	}

	// A hazard destroys the vehicle, the level-over menu comes 1.5 s later, restart gives control at once, exit leaves.
	[Fact]
	public void DestructionOpensTheLevelOverMenu()
	{
		using (Driver driver = new Driver())
		{
			driver.EnterLevel("MenuMars", "MARS-1");
			string printed = driver.Run("touch Player Spikes", "wait 0.05");
			Assert.Contains("[sound] Sounds#12", printed);
			Assert.Contains("[analytics] MARS-1 Destroyed Level 1", printed);
			driver.Run("wait 1.4");
			Assert.False(Driver.Game.levelRestartMenu.activeSelf);
			driver.Run("wait 0.2");
			Assert.True(Driver.Game.levelRestartMenu.activeSelf);
			printed = driver.Run("wait 0.5", "tap RestartMenuRestartTap", "wait 0.2");
			Assert.Contains("[scene] MARS-1", printed);
			Assert.Equal(GameState.STAGE, Driver.Game.gameState);
			driver.Run("touch Player Collider", "wait 0.05");
			Assert.Equal(4, Driver.Game.gameState);
			Assert.Contains("[scene] MenuPlanets", driver.Run("wait 2.1", "tap RestartMenuExitTap", "wait 0.2"));
		}
	}

	// Besides hazards, an enemy shot and a destructive trigger (the missile) destroy the vehicle.
	[Fact]
	public void EnemyShotAndMissileDestroyTheVehicle()
	{
		using (Driver driver = new Driver())
		{
			driver.EnterLevel("MenuMars", "MARS-4");
			GameObject shot = null;
			for (int frame = 0; frame < 600 && shot == null; frame++)
			{
				driver.Run("wait 0.0167");
				foreach (GameObject each in Engine.Objects)
				{
					if (each.activeInHierarchy && each.tag == "EnemyShot" && each.GetComponent<Collider>().enabled)
					{
						shot = each;
						break;
					}
				}
			}
			Assert.Contains("[sound] Sounds#12", driver.Run("touch Player " + shot.name, "wait 0.05"));
			Assert.Equal(4, Driver.Game.gameState);
			driver.Run("wait 2.1", "tap RestartMenuRestartTap", "wait 0.2");
			driver.WaitForControl();
			Assert.Contains("[sound] Sounds#12", driver.Run("touch Player Enemy6", "wait 0.05"));
			Assert.Equal(4, Driver.Game.gameState);
		}
	}

	// Escape freezes time under the game menu, continue resumes, PausePress toggles time, exit leaves.
	[Fact]
	public void PauseFreezesTimeUntilContinue()
	{
		using (Driver driver = new Driver())
		{
			driver.EnterLevel("MenuMars", "MARS-4");
			driver.Run("key Escape");
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Driver.Game.gameMenu.activeSelf);
			float frozen = Time.time;
			driver.Run("wait 0.5");
			Assert.Equal(frozen, Time.time);
			driver.Run("tap GameMenuContinueTap", "wait 0.6");
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(GameState.STAGE, Driver.Game.gameState);
			Assert.False(Driver.Game.gameMenu.activeSelf);
			driver.Run("tap PausePress");
			Assert.Equal(0f, Time.timeScale);
			driver.Run("tap PausePress");
			Assert.Equal(1f, Time.timeScale);
			driver.Run("tap ExitPressed");
			Assert.Equal(0f, Time.timeScale);
			Assert.Contains("[scene] MenuPlanets", driver.Run("wait 0.5", "tap GameMenuExitTap", "wait 0.2"));
		}
	}

	// A restart skips the landing and resets the HUD; after an exit the level lands again.
	[Fact]
	public void RestartSkipsTheLandingOnlyAfterARestart()
	{
		using (Driver driver = new Driver())
		{
			driver.EnterLevel("MenuMars", "MARS-1");
			string printed = driver.Run("wait 1", "key Escape", "wait 0.5", "tap GameMenuRestartTap", "wait 0.2");
			Assert.Contains("[scene] MARS-1", printed);
			Assert.DoesNotContain("[sound] Sounds#4", printed);
			Assert.Equal(GameState.STAGE, Driver.Game.gameState);
			Assert.True(Find<UIProgressBar>("ProgressBarInside").value < 0.01f);
			Assert.True(Find<UIProgressBar>("FuelBarInside").value > 0.99f);
			driver.Run("key Escape", "wait 0.5", "tap GameMenuExitTap", "wait 0.2");
			printed = driver.Run("icon MenuMars", "wait 0.5", "icon MARS-1", "wait 0.5");
			Assert.Contains("[sound] Sounds#4", printed);
			Assert.Equal(1, Driver.Game.gameState);
		}
	}

	// The exit teleport completes the level, saves it and loads the next level 3 s later.
	[Fact]
	public void ExitTeleportCompletesAndLoadsTheNextLevel()
	{
		using (Driver driver = new Driver())
		{
			driver.EnterLevel("MenuMars", "MARS-1");
			Assert.Contains("[sound] Sounds#3", driver.Run("touch Player TeleportExit", "wait 0.05"));
			Assert.Equal(5, Driver.Game.gameState);
			Assert.DoesNotContain("[scene] MARS-2", driver.Run("wait 2.9"));
			Assert.Contains("[scene] MARS-2", driver.Run("wait 0.2"));
			driver.Start();
			Assert.True(MadLevelProfile.IsCompleted("MARS-1"));
		}
	}

	// The ace medal comes only when the level is finished within its aceTime.
	[Fact]
	public void AceMedalOnlyWithinAceTime()
	{
		using (Driver driver = new Driver())
		{
			Load(driver, "MenuMars", "MARS-4").aceTime = 0.5f;
			driver.WaitForControl();
			driver.Run("wait 1", "touch Player TeleportExit", "wait 0.05");
			Assert.Equal(5, Driver.Game.gameState);
			Assert.Equal(0, Medals("MARS", MadLevel.Type.Level));
			Assert.Null(GameObject.Find("LevelAceText"));
			driver.Run("wait 3.1");
			driver.WaitForControl();
			driver.Run("touch Player TeleportExit", "wait 0.05");
			Assert.Equal(1, Medals("MARS", MadLevel.Type.Level));
			Assert.NotNull(GameObject.Find("LevelAceText"));
		}
	}

	// The ninth medal gives the planet's medal; the first MARS-9 finish unlocks NEPTUNE and returns to MenuPlanets.
	[Fact]
	public void NinthMedalAndFirstPlanetFinishUnlockNeptune()
	{
		using (Driver driver = new Driver())
		{
			for (int level = 1; level <= 7; level++)
			{
				MadLevelProfile.SetLevelBoolean("MARS-" + level, "medal1", true);
			}
			MadLevelProfile.Save();
			driver.Start();
			driver.EnterLevel("MenuMars", "MARS-8");
			driver.Run("touch Player DropshipTrigger", "wait 3");
			Assert.Equal(8, Medals("MARS", MadLevel.Type.Level));
			Assert.Equal(0, Medals("PLANETS", MadLevel.Type.Other));
			Assert.Contains("[scene] MARS-9", driver.Run("wait 5"));
			driver.WaitForControl();
			driver.Run("touch Player DropshipTrigger", "wait 3");
			Assert.Equal(1, Medals("PLANETS", MadLevel.Type.Other));
			Assert.True(MadLevelProfile.IsCompleted("MenuMars"));
			Assert.False(MadLevelProfile.IsLocked("MenuNeptune"));
			Assert.True(MadLevelProfile.IsLocked("MenuSaturn"));
			Assert.Equal("NEPTUNE UNLOCKED!", Find<UILabel>("PlanetUnlockText").text);
			Assert.Contains("[scene] MenuPlanets", driver.Run("wait 5"));
		}
	}

	// A planet already finished unlocks nothing; a new one unlocks the next locked planet in order.
	[Fact]
	public void UnlockFollowsTheOrderOnlyOnAFirstFinish()
	{
		using (Driver driver = new Driver())
		{
			foreach (string planet in new[] { "MenuNeptune", "MenuSaturn", "MenuUranus" })
			{
				MadLevelProfile.SetLocked(planet, false);
			}
			MadLevelProfile.SetCompleted("MenuMars", true);
			MadLevelProfile.Save();
			driver.Start();
			driver.EnterLevel("MenuMars", "MARS-9");
			driver.Run("touch Player DropshipTrigger", "wait 3");
			Assert.True(MadLevelProfile.IsLocked("MenuVenus"));
			Assert.Null(GameObject.Find("PlanetUnlockText"));
			driver.Run("wait 5", "icon MenuJupiter", "wait 0.5", "icon JUPITER-9", "wait 0.5");
			driver.WaitForControl();
			driver.Run("touch Player DropshipTrigger", "wait 3");
			Assert.False(MadLevelProfile.IsLocked("MenuVenus"));
			Assert.True(MadLevelProfile.IsLocked("MenuPluto"));
			Assert.Equal("VENUS UNLOCKED!", Find<UILabel>("PlanetUnlockText").text);
		}
	}

	// With sound off no effect plays, while the songs still follow each other from level to level.
	[Fact]
	public void SoundOffMutesEffectsAndSongsFollowEachOther()
	{
		using (Driver driver = new Driver())
		{
			PlayerPrefs.SetInt("sound", 0);
			PlayerPrefs.Save();
			driver.Start();
			driver.EnterLevel("MenuMars", "MARS-4");
			Assert.Contains("[sound] Songs#0", driver.Run("wait 2.1", "touch Player TeleportExit", "wait 3.1"));
			driver.WaitForControl();
			Assert.Contains("[sound] Songs#1", driver.Run("wait 2.1"));
			Assert.DoesNotContain("[sound] Sounds#", driver.Output);
		}
	}

	// Two saucer beams share one beam sound, which fades out and stops only after the last beam ends.
	[Fact]
	public void BeamSoundIsSharedAndFadesAfterTheLastBeam()
	{
		using (Driver driver = new Driver())
		{
			Load(driver, "MenuMars", "MARS-4");
			SpawnTriggerControl zone = Find<SpawnTriggerControl>("SpawnTrigger");
			zone._SpawnPattern = new int[] { 3 };
			zone._SpawnTime = 0.4f;
			driver.WaitForControl();
			AudioSource beamSound = GameObject.Find("Sounds").GetComponents<AudioSource>()[18];
			int previous = 0;
			int overlaps = 0;
			int fades = 0;
			for (int frame = 0; frame < 600; frame++)
			{
				string printed = driver.Run("wait 0.0167");
				int beams = 0;
				foreach (GameObject each in Engine.Objects)
				{
					Enemy7Control saucer = each.GetComponent<Enemy7Control>();
					if (saucer != null && saucer.state == 4)
					{
						beams++;
					}
				}
				if (beams > 0)
				{
					Assert.True(beamSound.isPlaying);
				}
				if (previous > 0 && beams > previous)
				{
					overlaps++;
					Assert.DoesNotContain("Sounds#18", printed);
				}
				if (previous > beams && beams > 0)
				{
					Assert.Equal(0.75f, beamSound.volume);
				}
				if (previous > 0 && beams == 0)
				{
					fades++;
					driver.Run("wait 0.05");
					Assert.True(beamSound.isPlaying && beamSound.volume < 0.75f);
					driver.Run("wait 0.2");
					Assert.False(beamSound.isPlaying);
					Assert.Equal(0.75f, beamSound.volume);
					beams = 0;
				}
				previous = beams;
			}
			Assert.True(overlaps > 0 && fades > 0);
		}
	}
}
