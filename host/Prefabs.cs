using System;
using UnityEngine;

/// <summary>
/// Builders of every Resources prefab the scripts load: the persistent CacheHolder and the pooled shots, enemies,
/// meteors and explosions, with only the objects, components, tags and inspector values their scripts use.
/// </summary>
static class Prefabs
{
	// The groundMask inspector value of the enemies and meteors: layer 8, "Terrain".
	const int GroundMask = 1 << 8;

	// The explosion prefabs CacheControl turns into rings; only PlayerExplosion carries particles.
	static readonly string[] Explosions =
	{
		"Enemy1Explosion", "Enemy2Explosion", "Enemy3Explosion", "Enemy4Explosion", "Enemy5Explosion",
		"Enemy6Explosion", "Enemy7Explosion", "Enemy8Explosion", "Rock1Explosion", "Rock2Explosion",
		"Rock3Explosion", "Rock4Explosion", "MeteorExplosion", "PlayerExplosion"
	};

	// Local offsets of an explosion's pieces; ResetExplosion places each piece at its offset from the hit point.
	static readonly Vector3[] PieceOffsets =
	{
		new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0), new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0)
	};

	public static void RegisterAll()
	{
		Engine.RegisterPrefab("CacheHolder", CacheHolder);
		Engine.RegisterPrefab("Enemy1Shot", () => EnemyShot("Enemy1Shot", typeof(Enemy1ShotControl)));
		Engine.RegisterPrefab("Enemy2Shot", () => EnemyShot("Enemy2Shot", typeof(Enemy2ShotControl)));
		Engine.RegisterPrefab("Enemy3Shot", () => EnemyShot("Enemy3Shot", typeof(Enemy3ShotControl)));
		Engine.RegisterPrefab("Enemy4Shot", () => EnemyShot("Enemy4Shot", typeof(Enemy4ShotControl)));
		Engine.RegisterPrefab("Enemy5Shot", () => EnemyShot("Enemy5Shot", typeof(Enemy5ShotControl)));
		Engine.RegisterPrefab("ShotExplosion", () => Build.Node("ShotExplosion", null, typeof(ParticleSystem), typeof(ShotExplosionControl)));
		Engine.RegisterPrefab("Enemy1", () => Saucer<Enemy1Control>("Enemy1", typeof(Enemy1Rigid), control => control.groundMask = GroundMask));
		Engine.RegisterPrefab("Enemy2", () => Saucer<Enemy2Control>("Enemy2", typeof(Enemy2Rigid), control => control.groundMask = GroundMask));
		Engine.RegisterPrefab("Enemy3", () => Saucer<Enemy3Control>("Enemy3", typeof(Enemy3Rigid), control => control.groundMask = GroundMask));
		Engine.RegisterPrefab("Enemy7", Enemy7);
		Engine.RegisterPrefab("Meteor", Meteor);
		Engine.RegisterPrefab("Shot1", Shot1);
		Engine.RegisterPrefab("Shot2", Shot2);
		foreach (string name in Explosions)
		{
			Engine.RegisterPrefab(name, () => Explosion(name));
		}
	}

	// Everything the persistent scripts keep a reference to. CacheControl sits on the root, so its
	// Awake runs first and the pooled objects it makes find the holders below.
	static GameObject CacheHolder()
	{
		GameObject root = Build.Node("CacheHolder", null, typeof(CacheControl));
		Build.Node("ShotCache", root);
		Build.Node("UFOCache", root);
		Build.Node("ExplosionCache", root);
		GameObject gameHolder = Build.Node("GameHolder", root, typeof(GameControl), typeof(GameSettings), typeof(MaterialControl), typeof(GoogleAnalyticsV3));
		gameHolder.GetComponent<GameControl>().googleAnalytics = gameHolder.GetComponent<GoogleAnalyticsV3>();
		// GameControl turns spawning on once the player has control.
		Build.Node("UFOSpawn", root, typeof(UFOSpawnControl)).GetComponent<UFOSpawnControl>().enabled = false;
		Build.Node("StartPosition", root);
		Build.Node("Light", root, typeof(Light));
		GameObject cameraHolder = Build.Node("CameraHolder", root, typeof(CameraFollow), typeof(CameraControl));
		Build.Node("MainCamera", Build.Node("CameraTilt", cameraHolder), typeof(Camera), typeof(CameraTransparencySort));
		GameObject sounds = Build.Node("Sounds", root, typeof(SoundControl));
		Audio(sounds, 26);
		// The beam loop (18) starts at the volume its fade sets it back to.
		sounds.GetComponents<AudioSource>()[18].volume = 0.75f;
		Audio(Build.Node("MenuMusic", root), 1);
		// songSetting goes up to 20 and picks song songSetting - 1.
		Audio(Build.Node("Songs", root), 20);
		UIGame(root);
		return root;
	}

	// Adds count AudioSources to the object, in index order.
	static void Audio(GameObject holder, int count)
	{
		for (int index = 0; index < count; index++)
		{
			holder.AddComponent<AudioSource>();
		}
	}

	// The in-game UI: every name GameControl and MenuGameControl find, GameMenu and LevelRestartMenu as direct children.
	static void UIGame(GameObject root)
	{
		GameObject uiGame = Build.Node("UIGame", root, typeof(MenuGameControl));
		GameObject gameMenu = Build.Node("GameMenu", uiGame, typeof(MenuGameKeys));
		Build.Node("GameMenuTitle", gameMenu, typeof(UILabel));
		Build.Node("GameMenuTitle2", gameMenu, typeof(UILabel));
		Button(gameMenu, "GameContinue");
		Button(gameMenu, "GameRestart");
		Button(gameMenu, "GameExit");
		GameObject restartMenu = Build.Node("LevelRestartMenu", uiGame, typeof(MenuRestartKeys));
		Build.Node("RestartMenuTitle", restartMenu, typeof(UILabel));
		Build.Node("RestartMenuTitle2", restartMenu, typeof(UILabel));
		Button(restartMenu, "RestartRestart");
		Button(restartMenu, "RestartExit");
		GameObject tips = Build.Node("Tips", Build.Node("AnchorTipText", uiGame));
		Build.Node("TipText", tips, typeof(UILabel));
		Build.Node("TipText2", tips, typeof(UILabel));
		// The outline shows only while the exit button is held.
		Build.Node("PlayExitButtonOuter", Build.Node("PlayExitButton", uiGame), typeof(UISprite)).GetComponent<UISprite>().enabled = false;
		Build.Node("ProgressBarInside", uiGame, typeof(UIProgressBar));
		Build.Node("VehicleIcon", uiGame);
		Build.Node("FuelBar", uiGame, typeof(UISprite));
		Build.Node("FuelBarInside", uiGame, typeof(UIProgressBar));
		Build.Node("LevelTimeText", uiGame, typeof(UILabel));
		Build.Node("FPSText", uiGame, typeof(UILabel), typeof(FPSCounter));
		Outlined(uiGame, "LevelNameText", typeof(LevelNameControl));
		Outlined(uiGame, "LevelCompleteText", typeof(LevelCompleteText));
		Build.Node("LevelCompleteText2", uiGame, typeof(LevelCompleteText2));
		Build.Node("LevelAceText", uiGame, typeof(LevelAceText));
		Build.Node("PlanetFinishedText", uiGame, typeof(PlanetFinishedText));
		Outlined(uiGame, "PlanetUnlockText", typeof(PlanetUnlockText));
		Build.Node("KeyboardHelp", uiGame);
		// The host's taps call PressLeft ... ReleaseFire on it.
		Build.Node("TouchButtons", uiGame, typeof(ButtonControl));
	}

	// A menu button "<name>Button" (its sprite) with its label "<name>TextOutline".
	static void Button(GameObject menu, string name)
	{
		Build.Node(name + "TextOutline", Build.Node(name + "Button", menu, typeof(UISprite)), typeof(UILabel));
	}

	// A label with its script and the "Outline" label child the script reads.
	static void Outlined(GameObject parent, string name, Type script)
	{
		Build.Node("Outline", Build.Node(name, parent, typeof(UILabel), script), typeof(UILabel));
	}

	static GameObject EnemyShot(string name, Type script)
	{
		GameObject shot = Build.Node(name, null, typeof(Rigidbody), typeof(BoxCollider), typeof(MeshRenderer), script);
		shot.tag = "EnemyShot";
		return shot;
	}

	// Enemy1, Enemy2 and Enemy3: the script moves the "Mesh" child; the trigger "Rigid" follows it and takes the hits.
	static GameObject Saucer<TControl>(string name, Type rigidScript, Action<TControl> setGroundMask) where TControl : Component
	{
		GameObject saucer = Build.Node(name, null, typeof(TControl));
		setGroundMask(saucer.GetComponent<TControl>());
		Build.Node("Mesh", saucer, typeof(MeshRenderer));
		GameObject rigid = Build.Node("Rigid", saucer, typeof(Rigidbody), typeof(BoxCollider), rigidScript);
		rigid.GetComponent<Rigidbody>().isKinematic = true;
		rigid.GetComponent<Collider>().isTrigger = true;
		return saucer;
	}

	// The beam ship: its "Particles" child is the beam, a trigger that kills the player. The ship hovers about
	// 12 units over the ground, and the beam reaches from it down to the ground.
	static GameObject Enemy7()
	{
		GameObject ship = Build.Node("Enemy7", null, typeof(Rigidbody), typeof(BoxCollider), typeof(MeshRenderer), typeof(Enemy7Control));
		ship.GetComponent<Rigidbody>().isKinematic = true;
		ship.GetComponent<Collider>().isTrigger = true;
		ship.GetComponent<Enemy7Control>().groundMask = GroundMask;
		GameObject beam = Build.Node("Particles", ship, typeof(ParticleSystem), typeof(BoxCollider));
		beam.transform.localPosition = new Vector3(0, -6, 0);
		BoxCollider beamBox = beam.GetComponent<BoxCollider>();
		beamBox.size = new Vector3(1, 12, 1);
		beamBox.isTrigger = true;
		beam.tag = "Destructive";
		return ship;
	}

	// Tagged Destructive so that it kills the player's body and wheels. MeteorInit gives it its own falling
	// speed, so gravity is off.
	static GameObject Meteor()
	{
		GameObject meteor = Build.Node("Meteor", null, typeof(Rigidbody), typeof(BoxCollider), typeof(MeshRenderer), typeof(MeteorControl));
		meteor.GetComponent<Rigidbody>().useGravity = false;
		meteor.GetComponent<MeteorControl>().groundMask = GroundMask;
		meteor.tag = "Destructive";
		return meteor;
	}

	// The visual child comes before "Particles", so GetComponentInChildren<Renderer>() finds the mesh renderer.
	// Player shots fly straight (no gravity) on their own layer, which meets neither the vehicle nor other player shots.
	static GameObject Shot1()
	{
		GameObject shot = Build.Node("Shot1", null, typeof(Rigidbody), typeof(BoxCollider), typeof(Shot1Control));
		shot.tag = "PlayerShot";
		shot.layer = Host.PlayerShotLayer;
		shot.GetComponent<Rigidbody>().useGravity = false;
		Build.Node("Mesh", shot, typeof(MeshRenderer), typeof(OffscreenRemove));
		Build.Node("Particles", shot, typeof(ParticleSystem));
		return shot;
	}

	static GameObject Shot2()
	{
		GameObject shot = Build.Node("Shot2", null, typeof(Rigidbody), typeof(BoxCollider), typeof(MeshRenderer), typeof(Shot2Control));
		shot.tag = "PlayerShot";
		shot.layer = Host.PlayerShotLayer;
		shot.GetComponent<Rigidbody>().useGravity = false;
		Build.Node("Particles", shot, typeof(ParticleSystem));
		return shot;
	}

	// Root and ExplosionCollider are excluded and carry no Rigidbody; each piece (tagged Explosions) carries
	// Collider + Rigidbody + Renderer, so the kept transforms are exactly the ones with a Rigidbody. The pieces
	// are on the Debris layer, which the vehicle and its shield do not meet.
	static GameObject Explosion(string name)
	{
		GameObject explosion = Build.Node(name, null, typeof(ExplosionControl));
		explosion.tag = "Exclude";
		Build.Node("ExplosionCollider", explosion, typeof(BoxCollider)).tag = "Exclude2";
		if (name == "PlayerExplosion")
		{
			Build.Node("ExplosionParticles", explosion, typeof(ParticleSystem)).tag = "Exclude";
		}
		for (int index = 0; index < PieceOffsets.Length; index++)
		{
			GameObject piece = Build.Node("Piece" + (index + 1), explosion, typeof(MeshRenderer), typeof(BoxCollider), typeof(Rigidbody));
			piece.transform.localPosition = PieceOffsets[index];
			piece.tag = "Explosions";
			piece.layer = Host.DebrisLayer;
		}
		return explosion;
	}
}
