// The host: a console program doing the engine's part. It builds each level's objects (blank
// placeholders in place of the engine's scenes, with the fields set as the engine's inspector
// would), loads level 1 and reads commands from standard input, one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Host {
	public static void Main() {
		Start();
		// Runs commands until input ends or a script calls Application.Quit, which sets
		// Engine.quit; the command that quits still finishes before the loop checks the flag.
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
	}

	/// <summary>A new start of the game: PlayerPrefs read from their file and level 1 loaded.</summary>
	public static void Start() {
		// Reset must come first: it stores Build, which Load calls, and it rereads PlayerPrefs
		// from the file that the PLAYERPREFS variable names at this moment, so each test reads its
		// own new file.
		Engine.Reset(Build);
		// A fresh GameManager drops the shared state of any earlier run, such as isracingmood and
		// IsfirstTimesel.
		GameManager.Instance = new GameManager();
		// These are set before any frame runs, so scripts see them from their first Start on; the
		// menu tests expect both values inside the URLs that are opened.
		ConsoliAds.Instance.supportEmail = "support@example.com";
		ConsoliAds.Instance.bundleIdentifier = "com.example.horseracing";
		Engine.Load(1);
		// This first frame runs Start on level 1's behaviours, so the menu is set up before the
		// first command is read.
		Engine.Frame();
	}

	public static void Do(string line) {
		// Empty entries are dropped, so doubled spaces do no harm and a blank line does nothing.
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		switch (word[0]) {
			case "wait":
				// Seconds become frames at 30 a second, rounded: wait 0.6 runs 18 frames and wait
				// 4.9 runs 147; each frame adds timeScale/30 to game time, so a changed timeScale
				// changes how much game time a wait covers.
				for (int i = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) * 30); i > 0; i--) Engine.Frame();
				return;
			case "look":
				foreach (var g in Engine.scene)
					if (g.activeInHierarchy) {
						var text = g.GetComponent<tk2dTextMesh>();
						Console.WriteLine(g.name + " " + g.transform.position + (text == null ? "" : " \"" + text.text + "\""));
					}
				return;
			// Pause and gizmos call every behaviour directly and return without running a frame.
			case "pause": Engine.CallAll("OnApplicationPause", true); return;
			case "gizmos": Engine.CallAll("OnDrawGizmos", null); return;
			// The key counts as held only during the single frame run below, then it is cleared.
			case "key": Input.held = Enum.Parse<KeyCode>(word[1]); break;
			// Any other word is a button message sent to every active object, with an optional
			// whole number as its argument, else null.
			default: Engine.Broadcast(word[0], word.Length > 1 ? int.Parse(word[1]) : null); break;
		}
		// The frame of the press or key; after a level load one more, so the new level starts.
		bool loaded = Engine.Frame();
		Input.held = null;
		if (loaded) Engine.Frame();
	}

	/// <summary>
	/// Engine.Load calls this after clearing the scene; each GameObject adds itself to Engine.scene
	/// when built, so creation order is the order in which behaviours get Start and Update, and the
	/// names given are what GameObject.Find looks up.
	/// </summary>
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
			case 2:
				var bet = Obj("Selection").AddComponent<SelectonScreen>();
				bet.Rider = Riders();
				bet.Race = Obj("Race", active: false);
				bet.purchasemoney = Obj("purchasemoney", active: false);
				bet.Helpscreen = Obj("Helpscreen");
				bet.firsthelptext = Obj("firsthelptext", active: false);
				bet.Secondhelptext = Obj("Secondhelptext", active: false);
				bet.thirdhelptext = Obj("thirdhelptext", active: false);
				bet.firsthelp = Obj("firsthelp", active: false);
				bet.Secondhelp = Obj("Secondhelp", active: false);
				bet.thirdhelp = Obj("thirdhelp", active: false);
				bet.racemodelemnet = Obj("racemodelemnet");
				bet.nextbtn = Obj("nextbtn");
				bet.backbtn = Obj("backbtn", active: false);
				Text("Balance");
				Text("BetAmount");
				Text("PossibleAmountwin");
				return;
			case 3:
				var race = Obj("Selection").AddComponent<SelectionRacescript>();
				race.Rider = Riders();
				string[] buy = { "buysecondgame", "buythird", "buyforth", "buyfifth", "buySixth", "buyseventh", "buyeight" };
				// The buy buttons hang under Rider_2 to Rider_8, so each shows only while its
				// rider is the active one.
				for (int i = 0; i < buy.Length; i++) Obj(buy[i], parent: race.Rider[i + 1]);
				race.purchasemoney = Obj("purchasemoney", active: false);
				race.nextbtn = Obj("nextbtn");
				race.backbtn = Obj("backbtn", active: false);
				race.racebtnup = Obj("racebtnup");
				race.notenooughmoney = Obj("notenooughmoney", active: false);
				Text("Balance");
				return;
			case 4:
				// The horses stand side by side at z 0 and run along z; the position counter and
				// the finish line lie some 20 seconds of running ahead.
				var track = Obj("Waypoints");
				track.AddComponent<WaypointsMain>();
				var waypoints = new[] { Obj("Waypoint_1", 9, 0, 0, track).transform, Obj("Waypoint_2", 9, 0, 700, track).transform, Obj("Waypoint_3", 9, 0, 1400, track).transform };
				var postions = Obj("Postions");
				for (int i = 1; i <= 8; i++) {
					// Riders stand at x 2, 4, ... 16, all inside the triggers' 40-wide boxes
					// centred on x 9, which reach from -11 to 29.
					var horse = Obj("Rider_" + i, 2 * i);
					horse.tag = "Horse";
					horse.AddComponent<CharacterController>();
					horse.AddComponent<Animation>();
					var way = horse.AddComponent<WayPoint>();
					way.patrolSpeed = 94;
					way.waypoint = waypoints;
					// Place markers start in a column at x 4 under Postions, at y -0.3, -0.6 ...
					// -2.4.
					Obj("Rider_" + i + "_pos", 4, -0.3f * i, 0, postions);
					Obj("RRider_" + i, 160, 250);
				}
				// A horse's collider of size 1 meets a trigger 10 deep when the centres are within
				// 5.5 in z, so the counter fires from z 1344.5 and the finish from 1394.5.
				Trigger("PostionCounter", 1350).AddComponent<PostionCounter>();
				var win = Trigger("Finish", 1400).AddComponent<Gamwin>();
				win.postions = postions;
				Obj("Gamewin");
				Obj("CameraStuff");
				Sound("HorsePlay");
				Sound("HorsePlaySound");
				Sound("run");
				Obj("Rotate");
				Obj("Rotate1");
				win.FinalCam = Obj("FinalCam");
				win.Camera1 = Obj("Camera1");
				win.Camera2 = Obj("Camera2");
				win.particalsystem = Obj("particalsystem");
				win.RateUs = Obj("RateUs", active: false);
				win.Winbar = Obj("TapHorse", 113.73f, 219.58f);
				win.bar = Obj("bar");
				win.runbtn = Obj("runbtn");
				win.speed = Popup("speed");
				win.speedplus = Popup("speedplus");
				win.Slowdown = Popup("Slowdown");
				Popup("Good");
				Popup("Miss");
				Popup("Perfect");
				win.Dialog = Obj("Dialog");
				win.windialog = Obj("windialog", parent: win.Dialog);
				Text("WinMoney", win.windialog);
				win.Losedialog = Obj("Losedialog", parent: win.Dialog);
				win.lose = Obj("Lose", parent: win.Losedialog);
				win.lostmoney = Text("LoseMoney", win.Losedialog);
				return;
		}
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are taken relative to it; an inactive
	/// object also makes its children inactive.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true) {
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	/// <summary>The eight horses of a selection screen, only the first shown.</summary>
	static GameObject[] Riders() {
		var riders = new GameObject[8];
		for (int i = 0; i < 8; i++) riders[i] = Obj("Rider_" + (i + 1), active: i == 0);
		return riders;
	}

	static GameObject Text(string name, GameObject parent = null) {
		var g = Obj(name, parent: parent);
		g.AddComponent<tk2dTextMesh>();
		return g;
	}

	/// <summary>A popup of the timing bar: it starts scaled to nothing.</summary>
	static GameObject Popup(string name) {
		var g = Obj(name);
		g.transform.localScale = new Vector3(0, 0, 0);
		return g;
	}

	static GameObject Trigger(string name, float z) {
		var g = Obj(name, 9, 0, z);
		var box = g.AddComponent<Collider>();
		box.isTrigger = true;
		box.size = new Vector3(40, 10, 10);
		return g;
	}

	static GameObject Sound(string name) {
		var g = Obj(name);
		g.AddComponent<AudioSource>();
		return g;
	}
}
