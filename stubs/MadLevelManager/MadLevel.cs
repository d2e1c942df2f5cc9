// Small working replacement of Mad Level Manager's MadLevel: the level configuration read from Resources/levels.txt, the current entry and level loading.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public enum Type
		{
			Level,
			Other
		}

		/// <summary>
		/// One configured entry: a line "NAME TYPE GROUP [locked]" of levels.txt. The name is its scene's name.
		/// </summary>
		internal class Entry
		{
			public string name;
			public Type type;
			public string group;
			public bool startsLocked;
		}

		static List<Entry> entries;

		/// <summary>
		/// The configured entries in configuration order, read once from the file shipped next to the program.
		/// </summary>
		internal static List<Entry> Entries
		{
			get
			{
				if (entries == null)
				{
					List<Entry> read = new List<Entry>();
					foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "levels.txt")))
					{
						string[] columns = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
						if (columns.Length > 0 && !columns[0].StartsWith("#"))
						{
							read.Add(new Entry
							{
								name = columns[0],
								type = Enum.Parse<Type>(columns[1]),
								group = columns[2],
								startsLocked = columns.Length > 3 && columns[3] == "locked"
							});
						}
					}
					entries = read;
				}
				return entries;
			}
		}

		internal static Entry Find(string levelName)
		{
			return Entries.Find(entry => entry.name == levelName);
		}

		/// <summary>
		/// The loaded scene's name when it is a configured entry, otherwise null.
		/// </summary>
		public static string currentLevelName
		{
			get
			{
				Entry entry = Find(Application.loadedLevelName);
				return entry == null ? null : entry.name;
			}
		}

		/// <summary>
		/// The group of the loaded scene's entry, otherwise null.
		/// </summary>
		public static string currentGroupName
		{
			get
			{
				Entry entry = Find(Application.loadedLevelName);
				return entry == null ? null : entry.group;
			}
		}

		public static void LoadLevelByName(string levelName)
		{
			if (Find(levelName) == null)
			{
				Debug.Log("[error] MadLevel: no level named " + levelName);
				return;
			}
			Application.LoadLevel(levelName);
		}

		/// <summary>
		/// Loads the entry configured after the current one.
		/// </summary>
		public static void LoadNext()
		{
			int next = Entries.IndexOf(Find(Application.loadedLevelName)) + 1;
			if (next == 0 || next == Entries.Count)
			{
				Debug.Log("[error] MadLevel: no level after " + Application.loadedLevelName);
				return;
			}
			Application.LoadLevel(Entries[next].name);
		}
	}
}
