// Stand-in for the Unity engine's value types and services, not the engine: only the members that
// the game and its host call. Sound, the browser and gizmos only print what they would do, and
// PlayerPrefs are kept in a text file (PLAYERPREFS names it, else PlayerPrefs.txt).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);

		/// <summary>
		/// Trailing zeros are dropped, so (9, 0, 0) prints as such, unlike Unity, which prints a
		/// fixed number of decimals.
		/// </summary>
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Color {
		public float r, g, b, a;
		public static Color red => new Color { r = 1, a = 1 };
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static KeyCode? held;
		public static bool GetKey(KeyCode key) => held == key;
	}

	public static class Gizmos {
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { Debug.Log("gizmos: line " + from + " to " + to); }
	}

	public class WWW {
		public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
	}

	public static class Application {
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void Quit() { Engine.quit = true; }
		public static void OpenURL(string url) { Debug.Log("open URL: " + url); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file => System.Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";

		internal static void Load() {
			prefs.Clear();
			if (!File.Exists(file)) return;
			foreach (var line in File.ReadAllLines(file)) {
				var part = line.Split('\t', 3);
				prefs[part[0]] = part[1] == "int" ? int.Parse(part[2]) : part[2];
			}
		}

		/// <summary>Writes the file only when the value changes: some scripts set a value every frame.</summary>
		static void Set(string key, object value) {
			// The file is rewritten on each changed value, whereas Unity writes PlayerPrefs to
			// disk only on Save or when the application quits.
			if (prefs.TryGetValue(key, out var old) && old.Equals(value)) return;
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + (p.Value is int ? "\tint\t" : "\tstring\t") + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) => prefs.ContainsKey(key);
	}
}
