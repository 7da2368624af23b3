// Stand-in for the Unity engine: its value types, its static services (Time, Input, Screen,
// Application, PlayerPrefs, Debug, AudioListener) and the attributes the scripts carry, doing the
// engine's work in its plainest form.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }

		public float this[int index] {
			get { return index == 0 ? x : index == 1 ? y : z; }
			set { if (index == 0) x = value; else if (index == 1) y = value; else z = value; }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }

		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object other) { return other is Rect && this == (Rect)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ width.GetHashCode() ^ height.GetHashCode(); }
		public override string ToString() { return string.Format("({0:0.####}, {1:0.####}, {2:0.####}, {3:0.####})", x, y, width, height); }
	}

	public static class Mathf {
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
	}

	public static class Time {
		// Scaled by timeScale: 0 stops both, and FixedUpdate.
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { Escape = 27 }

	// A key named by the host is down for the one frame that it runs.
	public static class Input {
		internal static readonly HashSet<string> pressed = new HashSet<string>();
		internal static Vector2? click;

		public static Vector3 acceleration { get; internal set; }

		public static bool GetKey(string name) { return pressed.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(key.ToString().ToLowerInvariant()); }
		/// <summary>
		/// Here GetKeyDown and GetKey agree, because a key is down for a single frame; in Unity
		/// GetKey stays true for as long as the key is held.
		/// </summary>
		public static bool GetKeyDown(string name) { return GetKey(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKey(key); }

		public static float GetAxis(string axisName) {
			// Only Horizontal is read, jumping straight to -1, 0 or 1 from the left and right keys
			// with no smoothing, unlike Unity, which smooths keyboard axes.
			return axisName == "Horizontal" ? (GetKey("right") ? 1 : 0) - (GetKey("left") ? 1 : 0) : 0;
		}
	}

	public static class Screen {
		public static int width { get; internal set; } = 480;
		public static int height { get; internal set; } = 320;
	}

	public static class AudioListener {
		public static float volume { get; set; } = 1;
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
	}

	public static class Application {
		internal static string[] levels = new string[0];
		internal static Action<string> build;
		internal static string pending;
		internal static bool quit;

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// The load happens at the end of the frame; an unknown name changes nothing.
		public static void LoadLevel(string name) {
			if (Array.IndexOf(levels, name) < 0) Debug.LogError("no scene named " + name + " in the build");
			else pending = name;
		}

		public static void LoadLevel(int index) { LoadLevel(levels[index]); }
		public static void Quit() { quit = true; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	// Kept in a plain file in the working folder, so they outlive a restart.
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";

		internal static SortedDictionary<string, int> All() {
			SortedDictionary<string, int> prefs = new SortedDictionary<string, int>();
			if (File.Exists(path))
				foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('=')).Where(p => p.Length == 2))
					prefs[pair[0]] = int.Parse(pair[1]);
			return prefs;
		}

		public static int GetInt(string key) {
			int value;
			return All().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			SortedDictionary<string, int> prefs = All();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}

	/// <summary>
	/// The attribute ignores its type, so AddComponent here adds no required component, whereas
	/// Unity adds it along with the script.
	/// </summary>
	public sealed class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) { }
	}
}
