using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes with its own commands, as a player would from the start.
public static class Game
{
	public static string NewFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		return folder;
	}

	// A first start on an empty folder, the welcome window closed; returns what was printed.
	public static string Start(string folder = null)
	{
		string output = Do(() => Program.Start(folder ?? NewFolder()));
		return output + Run("press HelpButton OnHelpWindowPress");
	}

	// Drops coins, quits, edits the save the game wrote and starts again on it.
	public static void StartSaved(Func<string, string> edit, int coins = 1)
	{
		string folder = NewFolder();
		Start(folder);
		for (int i = 0; i < coins; i++)
		{
			Run("tap 960 800");
		}
		Run("quit");
		string path = Path.Combine(folder, "PlayerData.txt");
		File.WriteAllText(path, edit(File.ReadAllText(path)));
		Do(() => Program.Start(folder));
	}

	// Input commands, one a line; returns what the game printed.
	public static string Run(params string[] lines)
	{
		return Do(() =>
		{
			foreach (string line in lines)
			{
				if (!Program.Run(line))
				{
					Engine.Quit();
				}
			}
		});
	}

	public static string Do(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static T Get<T>(string name) where T : Component
	{
		return Engine.FindAny(name).GetComponent<T>();
	}
}
