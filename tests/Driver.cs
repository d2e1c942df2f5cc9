using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the host, as the start command does, with PlayerPrefs in a fresh temporary folder,
/// and drives it with the host's typed commands. Every printed line is kept for the test to read.
/// </summary>
public sealed class Driver : IDisposable
{
	readonly StringWriter output = new StringWriter();
	public readonly string DataDirectory = Path.Combine(Path.GetTempPath(), "moonbuggy-test-" + Guid.NewGuid().ToString("N"));

	public Driver()
	{
		Start();
	}

	// Starts the game again with the same data folder, as the next run of the program would.
	public void Start()
	{
		Engine.Output = output;
		Host.Start(DataDirectory);
	}

	// Runs the commands and returns what they printed.
	public string Run(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands)
		{
			Host.Run(command);
		}
		string printed = output.ToString().Substring(start);
		// A script's exception is logged by the engine and the game goes on; a test fails on it, and on a
		// command that found no receiver.
		Assert.DoesNotContain("[exception]", printed);
		Assert.DoesNotContain("error: ", printed);
		return printed;
	}

	// Everything printed since the start.
	public string Output
	{
		get { return output.ToString(); }
	}

	// From the main menu into a level, waiting until the player has control.
	public void EnterLevel(string planetMenu, string level)
	{
		Run("wait 1", "tap StartButtonPressed", "wait 0.5", "icon " + planetMenu, "wait 0.5", "icon " + level, "wait 0.5");
		WaitForControl();
	}

	// Runs frames until GameControl's gameState is 3 (the player has control), at most 30 s.
	public void WaitForControl()
	{
		for (int frame = 0; frame < 1800 && Game.gameState != GameState.STAGE; frame++)
		{
			Run("wait 0.0167");
		}
		Assert.Equal(GameState.STAGE, Game.gameState);
	}

	public static GameControl Game
	{
		get { return GameObject.Find("GameHolder").GetComponent<GameControl>(); }
	}

	public void Dispose()
	{
		Engine.Output = Console.Out;
		if (Directory.Exists(DataDirectory))
		{
			Directory.Delete(DataDirectory, true);
		}
	}
}
