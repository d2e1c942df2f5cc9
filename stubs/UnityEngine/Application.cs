// Plain stand-in for the Unity engine's Application, Resources, PlayerPrefs, Input, Time and Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;
		public static int loadedLevel { get { return Engine.levelIndex; } }
		public static string loadedLevelName { get { return Engine.levelIndex < 0 ? "" : Engine.sceneNames[Engine.levelIndex]; } }

		/// <summary>Loads the scene of that build index at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.sceneNames.Count)
			{
				throw new ArgumentException("No scene with build index " + index);
			}
			Engine.pendingLevel = index;
		}

		/// <summary>Loads the named scene at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			int index = Engine.sceneNames.IndexOf(name);
			if (index < 0)
			{
				throw new ArgumentException("No scene named " + name);
			}
			Engine.pendingLevel = index;
		}

		public static void Quit()
		{
			Engine.Print("[quit]");
			Engine.Quit();
		}

		public static void OpenURL(string url)
		{
			Engine.Print("[url] " + url);
		}
	}

	public static class Resources
	{
		/// <summary>The prefab the host registered for that path (built once, kept as an asset), else null.</summary>
		public static Object Load(string path)
		{
			return Engine.LoadPrefab(path);
		}

		/// <summary>A Material or Texture named after a file "path.*" under the output's Resources folder, else null.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == typeof(GameObject))
			{
				return Engine.LoadPrefab(path);
			}
			string directory = Path.GetDirectoryName(path);
			if (directory == null)
			{
				directory = "";
			}
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", directory);
			string fileName = Path.GetFileName(path);
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, fileName + ".*").Length == 0)
			{
				return null;
			}
			Object asset = systemTypeInstance == typeof(Material) ? new Material() : systemTypeInstance == typeof(Texture) ? new Texture() : null;
			if (asset != null)
			{
				asset.name = fileName;
			}
			return asset;
		}
	}

	/// <summary>Saved settings: kept in memory, read lazily from and written by Save (and when the game quits) to a file in Engine.DataPath.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		internal static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					string file = Path.Combine(Engine.DataPath, FileName);
					if (File.Exists(file))
					{
						foreach (string line in File.ReadAllLines(file))
						{
							string[] parts = line.Split('\t');
							if (parts.Length == 3)
							{
								string key = parts[1];
								string text = parts[2];
								values[key] = parts[0] == "int" ? int.Parse(text, Engine.Culture) : text;
							}
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
		}

		/// <summary>Writes every value, one "type TAB key TAB value" line each, creating the folder if needed.</summary>
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type = pair.Value is int ? "int" : "string";
				lines.Add(type + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, Engine.Culture));
			}
			Directory.CreateDirectory(Engine.DataPath);
			File.WriteAllLines(Path.Combine(Engine.DataPath, FileName), lines);
		}
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		/// <summary>True during the frame after the key was pressed.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float fixedDeltaTime { get { return 0.02f; } }
		/// <summary>Scaled seconds since the engine was reset.</summary>
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float maximumDeltaTime { get; set; } = 1f / 3f;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print(message == null ? "Null" : message.ToString());
		}
	}
}
