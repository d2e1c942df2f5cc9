using System.Collections.Generic;
using System.Text.RegularExpressions;
using MadLevelManager;
using UnityEngine;
using Xunit;

/// <summary>
/// Start-up, the main, settings, about, help, planet and level menus, and the rules they rest on, driven through the host as the start command does.
/// </summary>
public class MenuTests
{
	const string Click = "[sound] Sounds#11";

	// Start-up: the boot scenes follow each other, MenuMain comes on CacheScreen's third frame, with CacheHolder and the menu music.
	[Fact]
	public void StartUpReachesMainMenu()
	{
		using (Driver driver = new Driver())
		{
			string boot = driver.Run("wait 0.05");
			Assert.DoesNotContain("[scene] MenuMain", boot);
			driver.Run("wait 0.0333");
			Assert.Equal(new[] { "PreSplash", "SplashScrene", "CacheScreen", "MenuMain" }, Scenes(driver.Output));
			Assert.Contains("[sound] MenuMusic#0", driver.Run("wait 0.1"));
			Assert.Single(Engine.Objects, gameObject => gameObject.name == "CacheHolder");
		}
	}

	// Main menu: Rating opens the store and the menu stays usable; Start clicks and loads MenuPlanets 0.125 s later; Escape quits.
	[Fact]
	public void MainMenuButtons()
	{
		using (Driver driver = new Driver())
		{
			driver.Run("wait 1");
			Assert.Contains("[url] ", driver.Run("tap RatingButtonPressed", "wait 0.2"));
			string pressed = driver.Run("tap StartButtonPressed", "wait 0.05");
			Assert.Contains(Click, pressed);
			Assert.Empty(Scenes(pressed));
			Assert.Contains("[scene] MenuPlanets", driver.Run("wait 0.1"));
			driver.Start();
			Assert.Contains("[quit]", driver.Run("wait 1", "key Escape", "wait 0.2"));
		}
	}

	// Settings: the toggles swap their icons, Best moves the check; left with Escape, quitting keeps them for the next start; Exit returns.
	[Fact]
	public void SettingsAreToggledAndKept()
	{
		using (Driver driver = new Driver())
		{
			driver.Run("wait 1", "tap SettingsButtonPressed", "wait 0.5", "tap SoundButtonPressed", "tap MusicButtonPressed", "tap BestButtonPressed");
			Assert.Equal("SoundOffIcon MusicOffIcon BestCheck", SettingsShown());
			Assert.Contains("[scene] MenuMain", driver.Run("key Escape", "wait 0.2", "quit"));
			driver.Start();
			driver.Run("wait 1", "tap SettingsButtonPressed", "wait 0.5");
			Assert.Equal(new[] { 0, 0, 2 }, new[] { GameSettings.instance.soundSetting, GameSettings.instance.musicSetting, GameSettings.instance.qualitySetting });
			Assert.Equal("SoundOffIcon MusicOffIcon BestCheck", SettingsShown());
			Assert.Contains("[scene] MenuMain", driver.Run("tap ExitButtonPressed", "wait 0.2"));
		}
	}

	// Reset progress: the confirm panel shows, Cancel reloads Settings and keeps the progress, Confirm clears it for good and returns.
	[Fact]
	public void ResetClearsProgress()
	{
		using (Driver driver = new Driver())
		{
			MadLevelProfile.SetCompleted("MARS-9", true);
			MadLevelProfile.SetLocked("MenuNeptune", false);
			MadLevelProfile.SetLevelBoolean("MARS-1", "medal1", true);
			MadLevelProfile.Save();
			driver.Run("wait 1", "tap SettingsButtonPressed", "wait 0.5", "tap ResetButtonPressed", "wait 0.2");
			Assert.Equal("ResetPanel", Shown("SettingsPanel", "ResetPanel"));
			Assert.Contains("[scene] MenuSettings", driver.Run("tap ResetCancelButtonPressed", "wait 0.2"));
			Assert.True(MadLevelProfile.IsCompleted("MARS-9"));
			Assert.Contains("[scene] MenuMain", driver.Run("tap ResetButtonPressed", "wait 0.2", "tap ResetConfirmButtonPressed", "wait 0.2"));
			driver.Start();
			Assert.False(MadLevelProfile.IsCompleted("MARS-9"));
			Assert.True(MadLevelProfile.IsLocked("MenuNeptune"));
			Assert.Equal(0, new MadLevelQuery().ForGroup("MARS").OfLevelType(MadLevel.Type.Level).SelectProperty("medal1").CountEnabled());
		}
	}

	// About: the labels start hidden and the exit button returns to MenuMain.
	[Fact]
	public void AboutHidesLabelsAndExits()
	{
		using (Driver driver = new Driver())
		{
			driver.Run("wait 1", "tap AboutButtonPressed", "wait 0.5");
			UILabel[] labels = GameObject.Find("Panel").GetComponentsInChildren<UILabel>();
			Assert.NotEmpty(labels);
			Assert.All(labels, label => Assert.Equal(0f, label.alpha));
			Assert.Contains("[scene] MenuMain", driver.Run("tap ExitButtonPressed", "wait 0.2"));
		}
	}

	// Help: each Next pans the camera to the next page and shows its panel once the pan ends; Next on page 5 returns; the flyers fly.
	[Fact]
	public void HelpPagesThrough()
	{
		using (Driver driver = new Driver())
		{
			driver.Run("wait 1", "tap HelpButtonPressed", "wait 0.5");
			string[] flyers = { "Enemy1Simple", "Enemy2Simple", "Enemy3Simple", "Enemy7Simple" };
			Vector3[] start = new Vector3[flyers.Length];
			for (int index = 0; index < flyers.Length; index++)
			{
				start[index] = GameObject.Find(flyers[index]).transform.position;
			}
			Transform cameraHolder = GameObject.Find("CameraHolder").transform;
			driver.Run("tap HelpNextPress", "wait 1");
			Assert.Equal("", Shown("Panel1", "Panel2"));
			driver.Run("wait 0.6");
			Assert.Equal(9.12f, cameraHolder.position.x, 3);
			Assert.Equal("Panel2", Shown("Panel1", "Panel2"));
			driver.Run("tap HelpNextPress", "wait 1.6", "tap HelpNextPress", "wait 1.6", "tap HelpNextPress", "wait 1.6");
			Assert.Equal(157f, cameraHolder.position.x, 3);
			Assert.Equal("Panel5", Shown("Panel4", "Panel5"));
			for (int index = 0; index < flyers.Length; index++)
			{
				Assert.True(GameObject.Find(flyers[index]).transform.position != start[index]);
			}
			Assert.Contains("[scene] MenuMain", driver.Run("tap HelpNextPress", "wait 0.1"));
		}
	}

	// Planet select: Escape returns to MenuMain; a planet icon clicks, grows and lights, keeps the menu music and opens its menu after 0.3 s.
	[Fact]
	public void PlanetIconOpensPlanetMenu()
	{
		using (Driver driver = new Driver())
		{
			driver.Run("wait 1", "tap StartButtonPressed", "wait 0.5");
			Assert.Contains("[scene] MenuMain", driver.Run("key Escape", "wait 0.2"));
			driver.Run("tap StartButtonPressed", "wait 0.5");
			string picked = driver.Run("icon MenuMars", "wait 0.25");
			Assert.Contains(Click, picked);
			Assert.Empty(Scenes(picked));
			Assert.True(GameObject.Find("MenuMars").transform.localScale.x > 1.2f);
			Assert.Equal("MenuMars", GameObject.Find("BackLight").transform.parent.name);
			Assert.Contains("[scene] MenuMars", driver.Run("wait 0.1"));
			Assert.True(MenuMusic().isPlaying);
		}
	}

	// Level select: LevelExit returns to MenuPlanets; a level icon stops the menu music and loads its level after 0.3 s.
	[Fact]
	public void LevelIconLoadsLevel()
	{
		using (Driver driver = new Driver())
		{
			driver.Run("wait 1", "tap StartButtonPressed", "wait 0.5", "icon MenuMars", "wait 0.5");
			Assert.Contains("[scene] MenuPlanets", driver.Run("tap LevelExit", "wait 0.2"));
			driver.Run("icon MenuMars", "wait 0.5", "icon MARS-1");
			Assert.False(MenuMusic().isPlaying);
			Assert.Contains("[scene] MARS-1", driver.Run("wait 0.3"));
		}
	}

	// Only the first press acts: further button presses or icon taps before the load neither click nor load again.
	[Fact]
	public void OnlyFirstPressActs()
	{
		using (Driver driver = new Driver())
		{
			driver.Run("wait 1");
			string menu = driver.Run("tap StartButtonPressed", "tap StartButtonPressed", "tap HelpButtonPressed", "wait 0.5");
			string planets = driver.Run("icon MenuMars", "icon MenuJupiter", "wait 0.5");
			Assert.Equal(new[] { "MenuPlanets" }, Scenes(menu));
			Assert.Equal(new[] { "MenuMars" }, Scenes(planets));
			Assert.Single(Regex.Matches(menu, Regex.Escape(Click)));
			Assert.Single(Regex.Matches(planets, Regex.Escape(Click)));
		}
	}

	// A locked planet's icon does nothing until the profile unlocks it, then it opens.
	[Fact]
	public void LockedPlanetIconDoesNothing()
	{
		using (Driver driver = new Driver())
		{
			driver.Run("wait 1", "tap StartButtonPressed", "wait 0.5");
			Assert.Equal("", driver.Run("icon MenuNeptune", "wait 0.5"));
			MadLevelProfile.SetLocked("MenuNeptune", false);
			Assert.Contains("[scene] MenuNeptune", driver.Run("icon MenuNeptune", "wait 0.5"));
		}
	}

	// Missing settings are stored as their defaults at first start; stored values out of range return to theirs, in range ones stay.
	[Fact]
	public void SettingsOutOfRangeReturnToDefaults()
	{
		using (Driver driver = new Driver())
		{
			driver.Run("wait 1");
			Assert.Equal(new[] { 1, 1, 0, 1 }, StoredSettings());
			PlayerPrefs.SetInt("sound", 2);
			PlayerPrefs.SetInt("music", 0);
			PlayerPrefs.SetInt("song", 21);
			PlayerPrefs.SetInt("quality", -1);
			PlayerPrefs.Save();
			driver.Start();
			driver.Run("wait 1");
			Assert.Equal(new[] { 1, 0, 0, 1 }, StoredSettings());
			GameSettings settings = GameSettings.instance;
			Assert.Equal(new[] { 1, 0, 0, 1 }, new[] { settings.soundSetting, settings.musicSetting, settings.songSetting, settings.qualitySetting });
		}
	}

	// CacheHolder is built once and kept: after MenuMain and CacheScreen load again the same single one remains.
	[Fact]
	public void CacheHolderIsBuiltOnce()
	{
		using (Driver driver = new Driver())
		{
			driver.Run("wait 1");
			GameObject cacheHolder = GameObject.Find("CacheHolder");
			driver.Run("tap AboutButtonPressed", "wait 0.5", "tap ExitButtonPressed", "wait 0.5");
			Application.LoadLevel("CacheScreen");
			Assert.Contains("[scene] MenuMain", driver.Run("wait 0.5"));
			Assert.Single(Engine.Objects, gameObject => gameObject.name == "CacheHolder");
			Assert.Same(cacheHolder, GameObject.Find("CacheHolder"));
		}
	}

	// Audio settings act at once: music off stops MenuMusic and on starts it again; with sound off later clicks are silent.
	[Fact]
	public void AudioSettingsActAtOnce()
	{
		using (Driver driver = new Driver())
		{
			driver.Run("wait 1", "tap SettingsButtonPressed", "wait 0.5", "tap MusicButtonPressed");
			Assert.False(MenuMusic().isPlaying);
			Assert.Contains("[sound] MenuMusic#0", driver.Run("tap MusicButtonPressed"));
			Assert.True(MenuMusic().isPlaying);
			string silent = driver.Run("tap SoundButtonPressed", "tap FairButtonPressed", "tap ExitButtonPressed", "wait 0.5", "tap StartButtonPressed", "wait 0.5");
			Assert.Contains("[scene] MenuPlanets", silent);
			Assert.DoesNotContain(Click, silent);
		}
	}

	// The scenes loaded, in order, from printed lines.
	static string[] Scenes(string printed)
	{
		List<string> scenes = new List<string>();
		foreach (Match match in Regex.Matches(printed, @"^\[scene\] (\S+)", RegexOptions.Multiline))
		{
			scenes.Add(match.Groups[1].Value);
		}
		return scenes.ToArray();
	}

	// The names of the given objects that are active, separated by spaces.
	static string Shown(params string[] names)
	{
		List<string> shown = new List<string>();
		foreach (string name in names)
		{
			if (GameObject.Find(name) != null)
			{
				shown.Add(name);
			}
		}
		return string.Join(" ", shown.ToArray());
	}

	static string SettingsShown()
	{
		return Shown("SoundOnIcon", "SoundOffIcon", "MusicOnIcon", "MusicOffIcon", "FairCheck", "GoodCheck", "BestCheck");
	}

	static int[] StoredSettings()
	{
		return new int[] { PlayerPrefs.GetInt("sound", -1), PlayerPrefs.GetInt("music", -1), PlayerPrefs.GetInt("song", -1), PlayerPrefs.GetInt("quality", -1) };
	}

	static AudioSource MenuMusic()
	{
		return GameObject.Find("MenuMusic").GetComponent<AudioSource>();
	}
}
