using MadLevelManager;
using UnityEngine;

/// <summary>
/// Builders of the boot scenes and the menu scenes, with only the objects their scripts look up or need.
/// The persistent objects they use (GameHolder, CacheHolder, Light, CameraHolder, CameraTilt) come from CacheHolder.
/// </summary>
static class Menus
{
	// The planets in level order; each has a menu "Menu<Planet>" and nine levels "<PLANET>-1" ... "<PLANET>-9".
	public static readonly string[] Planets = { "Mars", "Jupiter", "Mercury", "Neptune", "Saturn", "Uranus", "Venus", "Pluto" };

	// Build index 0: hands over to the splash screen.
	public static void PreSplash()
	{
		Build.Node("PreSplash", null, typeof(PreSplashControl));
	}

	public static void SplashScrene()
	{
		Build.Node("SplashScreen", null, typeof(SplashScreenControl));
	}

	// CacheCheck makes the persistent CacheHolder in Awake, before CacheScreenControl.Start looks for it.
	public static void CacheScreen()
	{
		Build.Node("CacheScreen", null, typeof(CacheCheck), typeof(CacheScreenControl));
	}

	public static void MenuMain()
	{
		Build.Node("MenuMain", null, typeof(MenuMainControl));
		GameObject title = Build.Node("Title", null);
		Build.Node("TitleText", title, typeof(UILabel));
		GameObject playButton = Build.Node("PlayButton", null);
		Build.Node("PlayBack", playButton, typeof(UISprite));
		Build.Node("PlayIcon", playButton, typeof(UISprite));
		Outer("SettingsOuter", Build.Node("SettingsButton", null));
		Outer("AboutOuter", Build.Node("AboutButton", null));
		Outer("HelpOuter", Build.Node("HelpButton", null));
		Build.Node("RatingButton", null);
		ExitButton();
		Build.Node("Planet", null);
	}

	// Every object MenuSettingsControl finds in Awake is active at build, ResetPanel included (its Start hides it).
	public static void MenuSettings()
	{
		Build.Node("MenuSettings", null, typeof(MenuSettingsControl));
		Build.Node("Title", null);
		Build.Node("Planet", null);
		ExitButton();
		GameObject settingsPanel = Build.Node("SettingsPanel", null);
		GameObject soundButton = Build.Node("SoundButton", Build.Node("SoundButtonHolder", settingsPanel));
		Build.Node("SoundOnIcon", soundButton);
		Build.Node("SoundOffIcon", soundButton);
		GameObject musicButton = Build.Node("MusicButton", Build.Node("MusicButtonHolder", settingsPanel));
		Build.Node("MusicOnIcon", musicButton);
		Build.Node("MusicOffIcon", musicButton);
		GameObject qualityButtonHolder = Build.Node("QualityButtonHolder", settingsPanel);
		Build.Node("FairCheck", Build.Node("FairButton", qualityButtonHolder));
		Build.Node("GoodCheck", Build.Node("GoodButton", qualityButtonHolder));
		Build.Node("BestCheck", Build.Node("BestButton", qualityButtonHolder));
		Build.Node("ResetButton", Build.Node("ResetButtonHolder", settingsPanel));
		GameObject resetPanel = Build.Node("ResetPanel", null);
		Build.Node("ResetCancelButton", resetPanel);
		Build.Node("ResetConfirmButton", resetPanel);
	}

	// MenuAboutControl hides every label under Panel in Start.
	public static void MenuAbout()
	{
		Build.Node("MenuAbout", null, typeof(MenuAboutControl));
		Build.Node("Planet", null);
		ExitButton();
		GameObject panel = Build.Node("Panel", null);
		Build.Node("AboutText", panel, typeof(UILabel));
		Build.Node("AboutText2", panel, typeof(UILabel));
	}

	// Five help pages (all active at build, Start hides 2-5) and the menu flyers.
	public static void MenuHelp()
	{
		Build.Node("MenuHelp", null, typeof(MenuHelpControl));
		Build.Node("Title", null);
		ExitButton();
		GameObject helpPlayButton = Build.Node("HelpPlayButton", null);
		Build.Node("HelpPlayBack", helpPlayButton, typeof(UISprite));
		Build.Node("HelpPlayIcon", helpPlayButton, typeof(UISprite));
		for (int page = 1; page <= 5; page++)
		{
			Build.Node("Panel" + page, null);
		}
		Build.Node("Enemy1Simple", null, typeof(Enemy1Simple));
		Build.Node("Enemy2Simple", null, typeof(Enemy2Simple));
		Build.Node("Enemy3Simple", null, typeof(Enemy3Simple));
		// Enemy7Simple reads its own Renderer and the ParticleSystem of its "Particles" child in Awake.
		GameObject enemy7 = Build.Node("Enemy7Simple", null, typeof(MeshRenderer), typeof(Enemy7Simple));
		Build.Node("Particles", enemy7, typeof(ParticleSystem));
	}

	// The planet icons sit below LevelsInit, which receives their OnIconActivate.
	public static void MenuPlanets()
	{
		Build.Node("MenuPlanets", null, typeof(MenuPlanetsControl));
		GameObject layout = Build.Node("LevelsInit", null, typeof(LevelsInit));
		foreach (string planet in Planets)
		{
			Icon("Menu" + planet, layout);
		}
		ExitButton();
	}

	// The level menu of one planet group ("MARS", ...): nine level icons below LevelsInit.
	public static void MenuLevels(string group)
	{
		Build.Node("MenuLevels", null, typeof(MenuLevelsControl));
		GameObject layout = Build.Node("LevelsInit", null, typeof(LevelsInit));
		for (int level = 1; level <= 9; level++)
		{
			Icon(group + "-" + level, layout);
		}
		ExitButton();
	}

	// A level-select icon standing for entry, with the BackLight child that IconLight hides.
	static void Icon(string entry, GameObject layout)
	{
		GameObject icon = Build.Node(entry, layout, typeof(MadLevelIcon), typeof(IconLight));
		icon.GetComponent<MadLevelIcon>().levelName = entry;
		Build.Node("BackLight", icon);
	}

	// The scene's exit button with its highlight, which the press enables.
	static void ExitButton()
	{
		Outer("ExitButtonOuter", Build.Node("ExitButton", null));
	}

	// A button highlight sprite: disabled until its button is pressed.
	static void Outer(string name, GameObject button)
	{
		Build.Node(name, button, typeof(UISprite)).GetComponent<UISprite>().enabled = false;
	}
}
