using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example's game afresh, in the menu with empty prefs, and plays it by the
// commands a player types.
public abstract class Play : IDisposable {

	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	readonly Game game;

	protected Play() {
		Console.SetOut(output);
		ChangeColor.ballColor = 0;
		pauseScript.isPaused = false;
		game = new Game(null);
	}

	public void Dispose() {
		Console.SetOut(console);
	}

	// Runs the commands and returns what they printed.
	protected string Do(params string[] commands) {
		output.GetStringBuilder().Clear();
		foreach (var command in commands) game.Do(command);
		return output.ToString();
	}

	protected static GameObject Find(string name) {
		return GameObject.Find(name);
	}

	protected static string Text(string name) {
		return Find(name).GetComponent<GUIText>().text;
	}

	protected static GameObject Ball {
		get { return GameObject.FindGameObjectWithTag("Player"); }
	}
}
