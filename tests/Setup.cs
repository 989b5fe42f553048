using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The game keeps static state and saves to a file: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static class Setup
{
	/// <summary>
	/// A fresh working directory before anything is loaded, so no save file from an earlier run
	/// leaks in.
	/// </summary>
	[ModuleInitializer]
	internal static void FreshWorkingDirectory()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());
		Directory.CreateDirectory(dir);
		Directory.SetCurrentDirectory(dir);
	}

	/// <summary>
	/// A round in a new scene, ended with that outcome, and the result panel played out.
	/// </summary>
	internal static RoundScene Play(GameMode mode, int map, int level, bool win, int hits, int shots)
	{
		RoundScene scene = new RoundScene();
		scene.Round(mode, map, level);
		scene.End(win, false, 10, 3, hits, shots, 100);
		scene.Wait(5);
		return scene;
	}

	internal static int StarsLit(RoundScene scene)
	{
		return Array.FindAll(scene.over.stars, star => star.activeSelf).Length;
	}
}
