// Test helper: starts the program as host/ does, on its own saved-values file, and plays typed commands.
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
	public readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "boxing-test-" + Guid.NewGuid().ToString("N") + ".prefs");
	public GameHost Host;

	/// <summary>A first start on a new device: only the given apps installed, nothing recorded by the services yet.</summary>
	public Play(bool android = false, int seed = 1, params string[] installed)
	{
		AppInstallCheck.InstalledApps.Clear();
		AppInstallCheck.InstalledApps.AddRange(installed);
		Prime31.PlayGameServices.Achievements.Clear();
		Prime31.PlayGameServices.Scores.Clear();
		FBMainMenu.Shares.Clear();
		Host = new GameHost(PrefsFile, seed, android);
	}

	/// <summary>Starts the program again on the same saved values.</summary>
	public void Restart(bool android = false, int seed = 1) { Host = new GameHost(PrefsFile, seed, android); }

	/// <summary>Runs typed commands, one a line; returns what was printed meanwhile.</summary>
	public string Do(params string[] commands)
	{
		int from = Host.Output.Count;
		foreach (var c in commands) Host.Run(c);
		return string.Join("\n", Host.Output.Skip(from));
	}

	public string Screen() { return Host.Screen(); }

	/// <summary>The active object of that name in the running scenes.</summary>
	public UnityEngine.GameObject Find(string name) { return UnityEngine.Engine.ActiveObjects.FirstOrDefault(g => g.name == name); }

	/// <summary>Runs the game until the condition holds (at most the given seconds); true if it did.</summary>
	public bool Until(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 10; i++) { if (condition()) return true; Host.Wait(0.1f); }
		return condition();
	}

	public void Dispose() { if (File.Exists(PrefsFile)) File.Delete(PrefsFile); }
}
