// Stand-in for the Unity engine's immediate-mode GUI and cameras: GUI records what OnGUI draws
// for the host's `show`, and a Button returns true when this frame's click falls inside it (the
// first button hit takes the click). Camera is orthographic, looking along +z over the whole screen.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class GUIStyle {
		public string name;
	}

	public class Texture : Object {
		public int width, height;
	}

	public static class GUI {
		internal static readonly List<string> drawn = new List<string>();

		public static bool Button(Rect position, string text, GUIStyle style) {
			drawn.Add("button " + position + (text == "" ? "" : " \"" + text + "\"") + (style == null ? "" : " " + style.name));
			if (Input.click == null || !position.Contains(Input.click.Value)) return false;
			Input.click = null;
			return true;
		}

		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add("label " + position + " \"" + text + "\""); }

		public static void DrawTexture(Rect position, Texture image) { drawn.Add("texture " + position + " " + image.name); }
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main {
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 d = position - transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(Screen.width / 2f * (1 + d.x / (orthographicSize * aspect)), Screen.height / 2f * (1 + d.y / orthographicSize), d.z);
		}
	}
}
