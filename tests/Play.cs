using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game from the host with a new PlayerPrefs file and types commands.</summary>
public abstract class Play : IDisposable {
	readonly StringWriter output = new StringWriter();

	protected Play() {
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
		Console.SetOut(output);
		Host.Start();
	}

	/// <summary>Types the commands into the host and returns what it printed since the last Run.</summary>
	protected string Run(params string[] commands) {
		foreach (var command in commands) Host.Do(command);
		var printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	public void Dispose() { File.Delete(Environment.GetEnvironmentVariable("PLAYERPREFS")); }

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static GameManager Game => GameManager.Instance;
	protected static string Shown(string name) => Find(name).GetComponent<tk2dTextMesh>().text;
}
