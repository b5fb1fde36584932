// The start: builds the scenes, runs the frames from typed commands, prints what shows.
using System;
using UnityEngine;

public static class Play {
	/// <summary>
	/// Stays null while the menu is up; Main prints "menu" for null and otherwise the handler's two
	/// texts, so Menu must clear it.
	/// </summary>
	static GameHandler handler;

	/// <summary>
	/// Builds a tagged object holding one T but does not add it to the scene, so objects left out
	/// of it serve as templates that GameObject.Instantiate copies in.
	/// </summary>
	static T Make<T>(string tag = null) where T : Component, new() => new GameObject { tag = tag }.AddComponent<T>();

	public static void Menu() {
		handler = null;
		GameObject.scene.Clear();
		GameObject.scene.AddRange(new[] { Make<MainMenu>().gameObject, Make<MainMoveShip>().gameObject });
	}

	public static GameHandler Level() {
		handler = Make<GameHandler>("MainCamera");
		GameObject.scene.Clear();
		GameObject.scene.Add(handler.gameObject);
		// Camera.main shares the handler's transform, so screen points are mapped from the
		// handler's position.
		Camera.main = handler.gameObject.AddComponent<Camera>();
		handler.rocket = Make<Rigidbody>("Rocket").gameObject;
		handler.rocket.AddComponent<Rocket>();
		var plane = Make<Rigidbody>("Enemy").gameObject.AddComponent<PlaneScript>();
		var fighter = Make<Rigidbody>("Enemy").gameObject.AddComponent<PlaneScript>();
		plane.explosion = plane.waterExplosion = fighter.explosion = fighter.waterExplosion = Make<SmokeMover>().gameObject;
		fighter.difficulty = 2;
		fighter.minSpeed = 20;
		fighter.maxSpeed = 30;
		handler.planeEnemy = plane.gameObject;
		handler.fighterEnemy = fighter.gameObject;
		handler.scoreText = Make<GUIText>();
		handler.damageText = Make<GUIText>();
		return handler;
	}

	public static void Main() {
		Menu();
		string line;
		while ((line = Console.ReadLine()) != null) {
			var words = line.Split(' ');
			// The word "fire" holds the button for the whole batch, with words 1 and 2 as screen x
			// and y.
			Input.fire1 = words[0] == "fire";
			if (Input.fire1)
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
			// The last word is seconds at 60 frames each, rounded: "fire 640 240 1.1" gives 66
			// frames, and "wait 0" still runs one.
			var frames = Math.Max(1, Math.Round(float.Parse(words[^1]) * 60));
			for (int i = 0; i < frames; i++) {
				// Cleared each frame so a LoadLevel call inside Step is seen right away; only
				// "Level" rebuilds the scene, in the middle of the batch.
				Application.loadedLevelName = null;
				Engine.Step(1f / 60);
				if (Application.loadedLevelName == "Level")
					Level();
			}
			Console.WriteLine(handler == null ? "menu" : handler.scoreText.text + " | " + handler.damageText.text);
			foreach (var o in GameObject.scene)
				Console.WriteLine(o.GetComponent<MonoBehaviour>().GetType().Name + " " + o.transform.position);
		}
	}
}
