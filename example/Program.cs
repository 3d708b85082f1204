// The example program: it plays the engine's part for the scripts. It builds the scenes, turns the
// commands read from standard input, one a line, into input, touches, clicks and frames, and prints
// what the screen would show.
using System;
using System.Globalization;
using UnityEngine;

public class Game {

	public const float Step = 0.02f;

	// Starts in the menu, with the prefs kept in that file (null: in memory only).
	public Game(string prefsFile) {
		Application.Reset();
		PlayerPrefs.Load(prefsFile);
		Scenes.Register();
		Application.LoadLevel(0);
		Frame();
	}

	public static void Main() {
		var game = new Game("prefs.txt");
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null) game.Do(line);
	}

	// A loaded scene's scripts start in the frame after the load.
	static void Frame() {
		if (Application.RunFrame(Step)) Application.RunFrame(Step);
	}

	public void Do(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string arg = words.Length > 1 ? words[1] : "";
		bool numbered = float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float number);
		GameObject target = GameObject.Find(arg) ?? GameObject.FindGameObjectWithTag(arg);
		GameObject ball = GameObject.FindGameObjectWithTag("Player");
		switch (words[0]) {
			case "look":
				Look();
				return;
			case "wait" when numbered:
				for (int i = (int)Math.Round(number / Step); i > 0 && !Application.hasQuit; i--) Frame();
				return;
			case "touch":
				Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
				break;
			case "key" when Enum.TryParse(arg, out KeyCode key):
				Input.PressKey(key);
				break;
			case "axis" when numbered && words.Length == 3:
				Input.SetAxis(arg, number);
				break;
			case "enter":
			case "hit":
			case "leave":
				if (target == null || ball == null) {
					Console.WriteLine(ball == null ? "no ball in this scene" : "no object named or tagged " + arg);
					return;
				}
				if (words[0] == "enter") Meet(ball, target, "OnTriggerEnter", ball.GetComponent<Collider>(), target.GetComponent<Collider>());
				else if (words[0] == "hit") Meet(ball, target, "OnCollisionEnter", new Collision(ball), new Collision(target));
				else {
					Meet(ball, target, "OnTriggerExit", ball.GetComponent<Collider>(), target.GetComponent<Collider>());
					Meet(ball, target, "OnCollisionExit", new Collision(ball), new Collision(target));
				}
				break;
			case "click":
			case "hover":
			case "unhover":
				if (target == null) {
					Console.WriteLine("no object named or tagged " + arg);
					return;
				}
				if (words[0] == "click") {
					target.SendMessage("OnMouseDown");
					target.SendMessage("OnMouseUp");
				} else target.SendMessage(words[0] == "hover" ? "OnMouseOver" : "OnMouseExit");
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
		}
		Frame();
	}

	// Both objects get the message, each about the other, as the engine's physics sends it.
	static void Meet(GameObject ball, GameObject other, string message, object aboutBall, object aboutOther) {
		ball.SendMessage(message, aboutOther);
		other.SendMessage(message, aboutBall);
	}

	// The stand-in's screen: each active object with its tag, position, colour and text.
	static void Look() {
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (var g in UnityEngine.Object.FindObjectsOfType<GameObject>()) {
			var shown = g.name + (g.tag == "Untagged" ? "" : " [" + g.tag + "]") + " " + g.transform.position;
			if (g.renderer != null) shown += g.renderer.enabled ? " " + g.renderer.material.color : " hidden";
			var icon = g.GetComponent<GUITexture>();
			if (icon != null) shown += icon.enabled ? " shown" : " hidden";
			var camera = g.GetComponent<Camera>();
			if (camera != null) shown += " depth " + camera.depth;
			var text = g.GetComponent<GUIText>();
			if (text != null && !string.IsNullOrEmpty(text.text)) shown += " \"" + text.text + "\"";
			Console.WriteLine(shown);
		}
	}
}
