// The start: a console host doing the engine's part. It builds each scene in code (Scenes.cs),
// starts at sc01_menu, runs frames of 1/60 s on a 480x320 screen and reads a player's commands,
// one a line, until its input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;

static class Program {
	/// <summary>
	/// One frame of 1/60 s; Engine.Frame scales it by Time.timeScale, so with timeScale 0 a frame
	/// still runs Update but game time stands still.
	/// </summary>
	const float frame = 1 / 60f;

	static void Main(string[] args) {
		// Invariant culture makes float.TryParse read "0.5" and makes the Vector and Rect strings
		// print a dot whatever the machine's locale, so commands and output read the same
		// everywhere.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.ongui = args.Contains("--ongui");
		// The build list: index 0 is the menu, 1 the stage select, and 2 to 51 are scene_1_1 to
		// scene_1_50; Application.LoadLevel refuses any name not in it.
		Application.levels = new[] { "sc01_menu", "sc01_select_stage" }.Concat(Enumerable.Range(1, 50).Select(n => "scene_1_" + n)).ToArray();
		Application.build = Scenes.Build;
		// Load builds the menu and runs Awake; the frame after it runs Start, so the menu is set
		// up before the first command is read.
		Engine.Load("sc01_menu");
		Engine.Frame(frame);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			// Splits once, at the first spaces, into the command and the rest: "tap UI Root" gives
			// "tap" and "UI Root", so object names with spaces stay whole.
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			string rest = words.Length > 1 ? words[1] : "";
			// Each word of the rest as a number, NaN where it does not parse: "click 10 x" gives
			// [10, NaN], which the click test below rejects; tap and key never look at these.
			float[] numbers = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(w => float.TryParse(w, out float n) ? n : float.NaN).ToArray();
			if (words[0] == "tap") {
				// GameObject.Find sees only active objects, so a button under an inactive parent,
				// such as Btn_QUIT while UI_Exit is off, is reported as missing.
				GameObject button = GameObject.Find(rest);
				if (button == null || button.GetComponent<UIButtonMessage>() == null) Console.WriteLine("no button " + rest + " on the screen");
				else {
					// UIButtonMessage forwards OnClick to its target's handler; the frame after it
					// lets a requested scene load and any destroys take effect before the next
					// command.
					button.SendMessage("OnClick");
					Engine.Frame(frame);
				}
			}
			else if (words[0] == "key" && rest != "") {
				// The key is down for this one frame only; Frame clears it at its end.
				Input.pressed.Add(rest);
				Engine.Frame(frame);
			}
			else if (words[0] == "click" && numbers.Length == 2 && !numbers.Any(float.IsNaN)) {
				// A screen point for this frame's GUI.Button calls; the first button containing it
				// takes it, and Frame clears it otherwise.
				Input.click = new Vector2(numbers[0], numbers[1]);
				Engine.Frame(frame);
			}
			else if (words[0] == "tilt" && numbers.Length == 1 && !float.IsNaN(numbers[0])) Input.acceleration = new Vector3(numbers[0], 0, 0);
			else if (words[0] == "wait" && numbers.Length == 1 && numbers[0] >= 0)
				for (int i = (int)Math.Round(numbers[0] / frame); i > 0 && !Application.quit; i--) Engine.Frame(frame);
			else if (words[0] == "show") Show();
			else Console.WriteLine("unknown command: " + line.Trim() + " (tap NAME, key NAME, click X Y, tilt X, wait S, show)");
		}
	}

	static void Show() {
		// Null until an AdmobScript has started; the cast reaches the loaded and shown flags that
		// BannerClient keeps.
		BannerClient banner = AdmobScript.bannerView == null ? null : (BannerClient)AdmobScript.bannerView.client;
		Console.WriteLine("scene " + Application.loadedLevelName + "  timeScale " + Time.timeScale + "  volume " + AudioListener.volume
			+ "  banner " + (banner == null ? "none" : banner.loaded && banner.shown ? "shown" : "hidden"));
		// Read from the prefs file at each show, sorted by key.
		Console.WriteLine("prefs " + string.Join(" ", PlayerPrefs.All().Select(p => p.Key + "=" + p.Value)));
		// Only active root objects, each followed by its active children, indented two spaces a
		// level.
		foreach (GameObject root in Engine.objects.Where(o => o.transform.parent == null && o.activeSelf)) Show(root, "");
		Console.WriteLine("gui");
		foreach (string drawn in GUI.drawn) Console.WriteLine("  " + drawn);
	}

	static void Show(GameObject o, string indent) {
		string line = indent + o.name + (o.tag == "Untagged" ? "" : " [" + o.tag + "]");
		UILabel label = o.GetComponent<UILabel>();
		if (label != null) line += " \"" + label.text + "\"";
		// Position is printed only for runners, cameras, objects with a renderer and background
		// animators.
		if (o.components.Any(c => c is CharacterController || c is Camera || c is Renderer || c is BGAni || c is BGAni_load))
			line += " at " + o.transform.position;
		Vector3 scale = o.transform.localScale;
		// Compares the printed form, so a scale that rounds to 1 at two decimals, such as 1.001,
		// counts as one and is left out.
		if (scale.ToString() != "(1, 1, 1)") line += " scale " + scale;
		Camera camera = o.GetComponent<Camera>();
		if (camera != null) line += " rect " + camera.rect + " size " + camera.orthographicSize.ToString("0.####");
		Renderer renderer = o.GetComponent<Renderer>();
		if (renderer != null && !renderer.enabled) line += " hidden";
		Animation animation = o.GetComponent<Animation>();
		if (animation != null) line += " playing " + string.Join(",", animation.Playing());
		CharacterController controller = o.GetComponent<CharacterController>();
		if (controller != null && controller.isGrounded) line += " grounded";
		Console.WriteLine(line);
		// An inactive child is skipped with its whole subtree, even where objects below it are
		// active themselves.
		foreach (Transform child in o.transform.children.Where(c => c.gameObject.activeSelf)) Show(child.gameObject, indent + "  ");
	}
}
