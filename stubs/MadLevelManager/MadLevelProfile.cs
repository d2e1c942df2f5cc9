// Small working replacement of Mad Level Manager's MadLevelProfile: completed, locked and boolean properties per entry, kept in one PlayerPrefs string.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MadLevelManager
{
	/// <summary>
	/// Nothing is kept in memory: every call reads and writes the PlayerPrefs key, so a reset or reloaded
	/// PlayerPrefs is seen at once. The key holds "NAME/FIELD:1" and "NAME/FIELD:0" items separated by ','; FIELD is one of
	/// "completed", "locked" and "property/PROPERTY". A missing item has its default (locked from the configuration).
	/// </summary>
	public static class MadLevelProfile
	{
		const string Key = "MadLevelProfile";

		public static bool IsCompleted(string levelName)
		{
			return Read(levelName + "/completed", false);
		}

		public static void SetCompleted(string levelName, bool completed)
		{
			Write(levelName + "/completed", completed);
		}

		public static bool IsLocked(string levelName)
		{
			MadLevel.Entry entry = MadLevel.Find(levelName);
			return Read(levelName + "/locked", entry != null && entry.startsLocked);
		}

		public static void SetLocked(string levelName, bool locked)
		{
			Write(levelName + "/locked", locked);
		}

		internal static bool GetLevelBoolean(string levelName, string property)
		{
			return Read(levelName + "/property/" + property, false);
		}

		public static void SetLevelBoolean(string levelName, string property, bool value)
		{
			Write(levelName + "/property/" + property, value);
		}

		/// <summary>
		/// Forgets every flag and property, back to the configuration's defaults.
		/// </summary>
		public static void Reset()
		{
			PlayerPrefs.DeleteKey(Key);
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}

		static Dictionary<string, bool> Load()
		{
			Dictionary<string, bool> values = new Dictionary<string, bool>();
			foreach (string item in PlayerPrefs.GetString(Key).Split(',', StringSplitOptions.RemoveEmptyEntries))
			{
				int colon = item.LastIndexOf(':');
				values[item.Substring(0, colon)] = item.Substring(colon + 1) == "1";
			}
			return values;
		}

		static bool Read(string field, bool defaultValue)
		{
			bool value;
			return Load().TryGetValue(field, out value) ? value : defaultValue;
		}

		static void Write(string field, bool value)
		{
			Dictionary<string, bool> values = Load();
			values[field] = value;
			List<string> items = new List<string>();
			foreach (KeyValuePair<string, bool> pair in values)
			{
				items.Add(pair.Key + ":" + (pair.Value ? "1" : "0"));
			}
			PlayerPrefs.SetString(Key, string.Join(",", items));
		}
	}
}
