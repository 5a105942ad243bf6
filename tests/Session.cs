using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program as example/ does, with no saved settings, and runs typed commands.</summary>
static class Session
{
	public const string Mission = "tap 640 400", Music = "tap 960 560", Sound = "tap 760 560";
	public const string Fire = "tap 1187 570", RL = "tap 90 175", Gun = "tap 90 260", Pause = "tap 1226 50";
	public const string Resume = "tap 650 360", Restart = "tap 470 470", ToMenu = "tap 820 470";

	public static void Start(bool inGame = false)
	{
		File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		// Statics outlive a level load, as in Unity, but not a new program.
		MainMenu.isQuit = false;
		PlayerRotation.heliPower = 25;
		Program.Start();
		if (inGame)
			Run(Mission, "wait 0");
	}

	/// <summary>What the commands print, one line each.</summary>
	public static string Run(params string[] commands) => Capture(() => { foreach (var c in commands) Program.Run(c); });

	public static string Capture(Action action)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString().Replace("\r\n", "\n");
	}

	public static PlayerRotation Player => GameObject.Find("Player").GetComponent<PlayerRotation>();
}
