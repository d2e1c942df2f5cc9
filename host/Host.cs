using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using MadLevelManager;
using UnityEngine;

/// <summary>
/// Plays the Unity player's part: registers the layers, scenes and prefabs, starts the first scene and turns
/// typed commands into frames, taps, keys and contacts.
/// </summary>
public static class Host
{
	// 60 frames a second of game time.
	const float FrameTime = 1f / 60f;
	// The layers of the vehicle rig, of the player's shots and of explosion debris.
	public const int PlayerLayer = 10;
	public const int PlayerShotLayer = 11;
	public const int DebrisLayer = 12;

	/// <summary>
	/// Starts the game afresh: a clean engine and no tweens, PlayerPrefs kept in dataDirectory, every scene
	/// and prefab registered, and the first scene loaded.
	/// </summary>
	public static void Start(string dataDirectory)
	{
		Engine.Reset();
		DG.Tweening.DOTween.KillAll();
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Directory.CreateDirectory(dataDirectory);
		Engine.DataPath = dataDirectory;
		Engine.SetLayerName(8, "Terrain");
		Engine.SetLayerName(9, "Enemy");
		Engine.SetLayerName(PlayerLayer, "Player");
		Engine.SetLayerName(PlayerShotLayer, "PlayerShot");
		Engine.SetLayerName(DebrisLayer, "Debris");
		// The project's collision settings: the vehicle's colliders and the player's shots meet neither each other nor themselves,
		// and debris falls past the vehicle and its shield.
		Engine.IgnoreLayerCollision(PlayerLayer, PlayerLayer);
		Engine.IgnoreLayerCollision(PlayerLayer, PlayerShotLayer);
		Engine.IgnoreLayerCollision(PlayerShotLayer, PlayerShotLayer);
		Engine.IgnoreLayerCollision(PlayerLayer, DebrisLayer);
		// The build order: boot scenes, menus, then each planet's menu followed by its nine levels.
		Engine.RegisterScene("PreSplash", Menus.PreSplash);
		Engine.RegisterScene("SplashScrene", Menus.SplashScrene);
		Engine.RegisterScene("CacheScreen", Menus.CacheScreen);
		Engine.RegisterScene("MenuMain", Menus.MenuMain);
		Engine.RegisterScene("MenuSettings", Menus.MenuSettings);
		Engine.RegisterScene("MenuAbout", Menus.MenuAbout);
		Engine.RegisterScene("MenuHelp", Menus.MenuHelp);
		Engine.RegisterScene("MenuPlanets", Menus.MenuPlanets);
		foreach (string planet in Menus.Planets)
		{
			string group = planet.ToUpperInvariant();
			Engine.RegisterScene("Menu" + planet, () => Menus.MenuLevels(group));
			for (int level = 1; level <= 9; level++)
			{
				string levelName = group + "-" + level;
				Engine.RegisterScene(levelName, () => Levels.BuildLevel(levelName));
			}
		}
		Prefabs.RegisterAll();
		Application.LoadLevel(0);
		Frame();
	}

	/// <summary>
	/// Runs one typed command; false once the game has quit or on "quit".
	/// </summary>
	public static bool Run(string command)
	{
		string[] words = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 0 ? words[0] : null;
		double seconds;
		KeyCode key;
		if (name == "wait" && words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			long frames = (long)Math.Round(seconds * 60);
			for (long frame = 0; frame < frames && !Engine.QuitRequested; frame++)
			{
				Frame();
			}
		}
		else if (name == "tap" && words.Length == 2)
		{
			Tap(words[1]);
		}
		else if (name == "key" && words.Length == 2 && Enum.TryParse(words[1], out key))
		{
			Engine.Press(key);
			Frame();
		}
		else if (name == "icon" && words.Length == 2)
		{
			MadLevelIcon icon = null;
			foreach (GameObject gameObject in ActiveObjects())
			{
				MadLevelIcon candidate = gameObject.GetComponent<MadLevelIcon>();
				if (candidate != null && candidate.levelName == words[1])
				{
					icon = candidate;
					break;
				}
			}
			if (icon == null)
			{
				Engine.Print("error: no active icon " + words[1]);
			}
			else
			{
				icon.Tap();
				Frame();
			}
		}
		else if ((name == "touch" || name == "part") && words.Length == 3)
		{
			Collider first = FindCollider(words[1]);
			Collider second = FindCollider(words[2]);
			if (first == null || second == null)
			{
				Engine.Print("error: no active object with an enabled collider named " + (first == null ? words[1] : words[2]));
			}
			else
			{
				if (name == "touch")
				{
					Engine.Contact(first, second);
				}
				else
				{
					Engine.Separate(first, second);
				}
				Frame();
			}
		}
		else if (name == "show" && words.Length == 1)
		{
			Engine.Print("scene=" + Application.loadedLevelName + " level=" + MadLevel.currentLevelName
				+ " group=" + MadLevel.currentGroupName + " time=" + Format(Time.time));
		}
		else if (name == "show" && words.Length == 2)
		{
			Show(words[1]);
		}
		else if (name == "quit" && words.Length == 1)
		{
			Engine.Quit();
			return false;
		}
		else if (name != null)
		{
			Engine.Print("error: unknown command: " + command);
		}
		return !Engine.QuitRequested;
	}

	static void Frame()
	{
		Engine.Step(FrameTime);
	}

	// A snapshot of the active objects, so that commands may change the scene while it is walked.
	static List<GameObject> ActiveObjects()
	{
		List<GameObject> objects = new List<GameObject>();
		foreach (GameObject gameObject in Engine.Objects)
		{
			if (gameObject.activeInHierarchy)
			{
				objects.Add(gameObject);
			}
		}
		return objects;
	}

	// A UI tap: calls the public parameterless method on every behaviour of an active object that has it.
	static void Tap(string methodName)
	{
		int receivers = 0;
		foreach (GameObject gameObject in ActiveObjects())
		{
			foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
			{
				if (behaviour == null)
				{
					continue;
				}
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
				if (method == null)
				{
					continue;
				}
				receivers++;
				try
				{
					method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
				catch (Exception exception)
				{
					// As in the engine's messages, a script's exception is logged and the game goes on.
					Engine.Print("[exception] " + behaviour.GetType().Name + "." + methodName + ": " + exception.GetType().Name + ": " + exception.Message);
				}
			}
		}
		if (receivers == 0)
		{
			Engine.Print("error: no active behaviour has " + methodName);
		}
		Frame();
	}

	// The first enabled collider on or under the first active object of that name that has one.
	static Collider FindCollider(string name)
	{
		foreach (GameObject gameObject in ActiveObjects())
		{
			if (gameObject.name == name)
			{
				foreach (Collider collider in gameObject.GetComponentsInChildren<Collider>())
				{
					if (collider.enabled)
					{
						return collider;
					}
				}
			}
		}
		return null;
	}

	// One line for the object, then one for each component with its public values of simple types.
	static void Show(string name)
	{
		List<GameObject> objects = new List<GameObject>();
		foreach (GameObject candidate in Engine.Objects)
		{
			if (candidate.name == name)
			{
				objects.Add(candidate);
			}
		}
		GameObject gameObject = objects.Find(candidate => candidate.activeInHierarchy);
		if (gameObject == null && objects.Count > 0)
		{
			gameObject = objects[0];
		}
		if (gameObject == null)
		{
			Engine.Print("error: no object " + name);
			return;
		}
		Engine.Print(name + " active=" + gameObject.activeSelf + " activeInHierarchy=" + gameObject.activeInHierarchy + " position=" + Format(gameObject.transform.position)
			+ " localScale=" + Format(gameObject.transform.localScale));
		foreach (Component component in gameObject.GetComponents<Component>())
		{
			string line = "  " + component.GetType().Name;
			foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				// The name and tag belong to the object, not to each component.
				if (member.DeclaringType == typeof(UnityEngine.Object) || member.DeclaringType == typeof(Component))
				{
					continue;
				}
				FieldInfo field = member as FieldInfo;
				PropertyInfo property = member as PropertyInfo;
				if (field != null && IsSimple(field.FieldType))
				{
					line += " " + field.Name + "=" + Format(field.GetValue(component));
				}
				else if (property != null && property.CanRead && property.GetIndexParameters().Length == 0
					&& IsSimple(property.PropertyType))
				{
					try
					{
						line += " " + property.Name + "=" + Format(property.GetValue(component));
					}
					catch (TargetInvocationException)
					{
					}
				}
			}
			Engine.Print(line);
		}
	}

	static bool IsSimple(Type type)
	{
		return type == typeof(bool) || type == typeof(int) || type == typeof(float) || type == typeof(string) || type.IsEnum
			|| type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Color);
	}

	static string Format(object value)
	{
		if (value == null)
		{
			return "null";
		}
		else if (value is float)
		{
			// Adding zero turns -0 into 0.
			return ((float)value + 0f).ToString(CultureInfo.InvariantCulture);
		}
		else if (value is Vector2)
		{
			Vector2 vector = (Vector2)value;
			return "(" + Format(vector.x) + ", " + Format(vector.y) + ")";
		}
		else if (value is Vector3)
		{
			Vector3 vector = (Vector3)value;
			return "(" + Format(vector.x) + ", " + Format(vector.y) + ", " + Format(vector.z) + ")";
		}
		else if (value is Color)
		{
			Color color = (Color)value;
			return "(" + Format(color.r) + ", " + Format(color.g) + ", " + Format(color.b) + ", " + Format(color.a) + ")";
		}
		else
		{
			return value.ToString();
		}
	}
}
