// The host: a console program doing the engine's part. It builds each level's objects (blank
// placeholders in place of the engine's scenes, with the fields set as the engine's inspector
// would), loads level 1 and reads commands from standard input, one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Host {
	public static void Main() {
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
	}

	/// <summary>A new start of the game: PlayerPrefs read from their file and level 1 loaded.</summary>
	public static void Start() {
		Engine.Reset(Build);
		GameManager.Instance = new GameManager();
		ConsoliAds.Instance.supportEmail = "support@example.com";
		ConsoliAds.Instance.bundleIdentifier = "com.example.horseracing";
		Engine.Load(1);
		Engine.Frame();
	}

	public static void Do(string line) {
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		switch (word[0]) {
			case "wait":
				for (int i = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) * 30); i > 0; i--) Engine.Frame();
				return;
			case "look":
				foreach (var g in Engine.scene)
					if (g.activeInHierarchy) {
						var text = g.GetComponent<tk2dTextMesh>();
						Console.WriteLine(g.name + " " + g.transform.position + (text == null ? "" : " \"" + text.text + "\""));
					}
				return;
			case "pause": Engine.CallAll("OnApplicationPause", true); return;
			case "gizmos": Engine.CallAll("OnDrawGizmos", null); return;
			case "key": Input.held = Enum.Parse<KeyCode>(word[1]); break;
			default: Engine.Broadcast(word[0], word.Length > 1 ? int.Parse(word[1]) : null); break;
		}
		// The frame of the press or key; after a level load one more, so the new level starts.
		bool loaded = Engine.Frame();
		Input.held = null;
		if (loaded) Engine.Frame();
	}

	static void Build(int level) {
		Console.WriteLine("level " + level);
		switch (level) {
			case 1:
				Obj("LockInApps").AddComponent<LockInApps>();
				var menu = Obj("MainMenu").AddComponent<MainMenuScript>();
				Obj("HelpScreen");
				menu.modeselect = Obj("ModeButtons", parent: Obj("ModeSelect"), active: false);
				Obj("ExitDialog");
				Obj("RateUs");
				Sound("MMsound");
				Obj("NewUpdate");
				menu.horse = Obj("Horse");
				return;
			default:
				Console.WriteLine("level " + level + " is not there");
				return;
		}
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true) {
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	static GameObject Sound(string name) {
		var g = Obj(name);
		g.AddComponent<AudioSource>();
		return g;
	}
}
