// The start: builds the titleScreen and mainScreen scenes from the scripts, as the Unity scenes hold them, and plays
// frames of the stand-in engine from typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Reads one command per line until a script quits or input ends; a valid command sets input,
	/// steps one or more frames and prints the state line, while an unknown or malformed one prints
	/// the usage and steps nothing.
	/// </summary>
	public static void Main () {
		// Must be set before the first Step, whose Settle calls build to create the level that the
		// next line only queues.
		Engine.build = Build;
		Application.LoadLevel("titleScreen");
		Engine.Step();
		Console.WriteLine(Shown());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Only an object with a Collider2D can be tapped; an unknown name leaves tapped null,
			// so "tap" falls through to the usage line.
			GameObject tapped = words.Length == 2 ? Engine.objects.Find(o => o.name == words[1] && o.GetComponent<Collider2D>() != null) : null;
			int frames = 1;
			float tilt;
			switch (words.FirstOrDefault()) {
			case "tap" when tapped != null:
				Engine.Send(tapped, "OnMouseDown");
				break;
			// The invariant culture reads "0.5" the same in every locale; the value stays in
			// Input.acceleration for later frames until the next tilt.
			case "tilt" when words.Length == 2 && float.TryParse(words[1], CultureInfo.InvariantCulture, out tilt):
				Input.acceleration = new Vector3(tilt, 0, 0);
				break;
			case "back":
				Input.escape = true;
				break;
			// A failed parse sets frames to 0, but the usage branch then skips the frame loop;
			// every other command keeps frames at 1.
			case "run" when words.Length == 2 && int.TryParse(words[1], out frames) && frames > 0:
				break;
			default:
				Console.WriteLine("commands: tap NAME, tilt X, back, run N");
				continue;
			}
			for (int i = 0; i < frames && !Engine.quit; i++) Engine.Step();
			if (!Engine.quit) Console.WriteLine(Shown());
		}
	}

	// One line of what the screen shows.
	static string Shown () {
		GameObject nest = GameObject.FindGameObjectWithTag("player");
		string shown = Engine.scene + " | text " + string.Join(" ", Engine.objects.Select(o => o.GetComponent<TextMesh>()?.text).Where(t => t != null));
		// Hearts counts life-tagged icons whose renderer is enabled; eggs counts objects with a
		// Rigidbody2D, which are only spawned copies, as the prefabs are kept out of the scene;
		// eaten counts every animator trigger set so far.
		if (nest != null)
			shown += " | hearts " + Engine.objects.Count(o => o.tag.StartsWith("life") && o.renderer.enabled) + " | nest x " + nest.transform.position.x.ToString("0.00", CultureInfo.InvariantCulture)
				+ " | eggs " + Engine.objects.Count(o => o.GetComponent<Rigidbody2D>() != null) + " | eaten " + nest.GetComponent<Animator>().triggers.Count;
		return shown + " | sleepTimeout " + Screen.sleepTimeout;
	}

	static GameObject Place (string name, string tag, float x, float y, params Type[] parts) {
		var o = new GameObject(name, parts) { tag = tag };
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	// Builds a scene by name, with the scripts on their objects.
	public static void Build (string scene) {
		if (scene == "titleScreen") {
			Place("title", "Untagged", 0, 0, typeof(QuitGame), typeof(showAd));
			Place("playButton", "Untagged", 0, -2, typeof(playButton), typeof(Collider2D));
			Place("highScore", "Untagged", 0, 2, typeof(TextMesh), typeof(scorePoints));
		}
		else if (scene == "mainScreen") {
			Place("nest", "player", 0, -4, typeof(Collider2D), typeof(movePlayer), typeof(destroyObjectsScore), typeof(triggerAnimation), typeof(Animator)).GetComponent<Collider2D>().width = 1;
			Place("ground", "ground", 0, -7);
			Place("floor", "Untagged", 0, -6, typeof(Collider2D), typeof(destroyObjects)).GetComponent<Collider2D>().width = 20;
			// The prefabs are made in the order egg, rotten egg, heart, so their indices are 0, 1
			// and 2, and each takes its tag as its name.
			Place("spawner", "Untagged", 0, 6, typeof(spawnEggs)).GetComponent<spawnEggs>().spawnedEgg = new[] { "egg", "rottenEgg", "heart" }.Select(tag => {
				GameObject prefab = Place(tag, tag, 0, 0, typeof(Rigidbody2D), typeof(Collider2D));
				Engine.objects.Remove(prefab);	// a prefab stays out of the scene until spawned
				return prefab;
			}).ToArray();
			for (int i = 1; i <= 3; i++) Place("heart" + i, "life" + i, i - 3, 5, typeof(Renderer));
			Place("lives", "Untagged", 0, 5, typeof(lives));
			Place("score", "Untagged", 2, 5, typeof(TextMesh), typeof(scorePointsInGame));
			Place("camera", "Untagged", 0, 0, typeof(preventSleep));
		}
	}
}
