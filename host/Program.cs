using System;
using System.IO;

/// <summary>
/// Starts the game and runs the commands read from standard input, one a line, until the input ends or the game quits.
/// </summary>
static class Program
{
	static void Main(string[] args)
	{
		// --data DIR: where PlayerPrefs are kept.
		int option = Array.IndexOf(args, "--data");
		string dataDirectory = option >= 0 && option + 1 < args.Length ? args[option + 1]
			: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".moonbuggy");
		Host.Start(dataDirectory);
		string line;
		while ((line = Console.ReadLine()) != null && Host.Run(line))
		{
		}
		// The end of input quits as the "quit" command does.
		if (line == null)
		{
			UnityEngine.Engine.Quit();
		}
	}
}
