// Stand-in for the Unity engine's player loop, not the engine: the host loads a level through its
// own builder and runs frames. A frame starts new behaviours, updates the active ones, resumes
// coroutines on scaled time, sends trigger enters and carries out a pending level load.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		public static bool quit;
		internal static int pendingLevel = -1;
		static System.Action<int> build;
		static int frame;
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float at;
		}

		/// <summary>A new start: the host's level builder, time at 0 and PlayerPrefs read again.</summary>
		public static void Reset(System.Action<int> builder) {
			build = builder;
			quit = false;
			pendingLevel = -1;
			Time.time = 0;
			Time.timeScale = 1;
			PlayerPrefs.Load();
		}

		public static void Load(int level) {
			scene.Clear();
			routines.Clear();
			touching.Clear();
			build(level);
		}

		/// <summary>Runs one frame of 1/30 s; true when it ended in a level load.</summary>
		public static bool Frame() {
			frame++;
			Time.deltaTime = Time.timeScale / 30;
			Time.time += Time.deltaTime;
			foreach (var b in Behaviours())
				if (!b.started && Alive(b)) {
					b.started = true;
					if (Call(b, "Start", null) is IEnumerator body) StartCoroutine(b, body);
				}
			foreach (var b in Behaviours()) if (b.started && Alive(b)) Call(b, "Update", null);
			foreach (var r in routines.ToArray())
				if (!Alive(r.owner)) routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.at - 1e-4f) Step(r);
			Triggers();
			if (pendingLevel < 0) return false;
			int level = pendingLevel;
			pendingLevel = -1;
			Load(level);
			return true;
		}

		/// <summary>A button press: the message goes to every active object.</summary>
		public static void Broadcast(string message, object value) {
			foreach (var g in scene.ToArray()) if (g.activeInHierarchy) g.SendMessage(message, value);
		}

		/// <summary>Calls the method on every behaviour, as OnApplicationPause and OnDrawGizmos are.</summary>
		public static void CallAll(string method, object value) {
			foreach (var b in Behaviours()) Call(b, method, value);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		/// <summary>Like the engine, an exception in a script is logged and the game goes on.</summary>
		internal static object Call(object target, string name, object value) {
			var method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return null;
			try { return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Debug.Log("error in " + name + ": " + e.InnerException); return null; }
		}

		static void Step(Routine r) {
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			r.frame = frame;
			r.at = Time.time + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
		}

		static bool Alive(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

		static List<MonoBehaviour> Behaviours() {
			var list = new List<MonoBehaviour>();
			foreach (var g in scene.ToArray()) foreach (var c in g.components) if (c is MonoBehaviour b) list.Add(b);
			return list;
		}

		static void Triggers() {
			var colliders = new List<Collider>();
			foreach (var g in scene.ToArray()) if (g.activeInHierarchy) foreach (var c in g.components) if (c is Collider col) colliders.Add(col);
			foreach (var trigger in colliders)
				if (trigger.isTrigger)
					foreach (var other in colliders)
						if (other.gameObject == trigger.gameObject) continue;
						else if (!trigger.Overlaps(other)) touching.Remove((trigger, other));
						else if (touching.Add((trigger, other))) trigger.gameObject.SendMessage("OnTriggerEnter", other);
		}
	}
}
