// The host's scenes, built in code as the engine would load them from the game's scene files
// (which are not here): the objects, their scripts and the inspector's values, with blank
// placeholders for art.
using System.Linq;
using UnityEngine;

static class Scenes {
	/// <summary>
	/// Set from the --ongui argument; when true every stage also gets a Play_GUI with placeholder
	/// textures.
	/// </summary>
	internal static bool ongui;

	/// <summary>
	/// Called by Engine.Load after the old scene's objects are gone; every name other than the two
	/// menus builds the same track, so all fifty stages play alike here.
	/// </summary>
	internal static void Build(string name) {
		if (name == "sc01_menu") Menu();
		else if (name == "sc01_select_stage") SelectStage();
		else Stage();
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so it is in the scene from
	/// here on; parenting does not move it, as positions are world positions.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged") {
		GameObject o = new GameObject(name) { tag = tag };
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}

	static GameObject Make(string name, GameObject parent, Vector3 position, Vector3 scale, string tag = "Untagged") {
		GameObject o = Make(name, parent, tag);
		// Setting position moves any children by the same offset; at this point there are none.
		o.transform.position = position;
		o.transform.localScale = scale;
		return o;
	}

	/// <summary>
	/// Tapping the button sends functionName to target, with the button's GameObject as the
	/// argument for handlers that take one.
	/// </summary>
	static GameObject Button(string name, GameObject parent, GameObject target, string functionName) {
		GameObject button = Make(name, parent);
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = functionName;
		return button;
	}

	static GameObject Box(string name, GameObject parent, Vector3 position, Vector3 scale, string tag = "Untagged") {
		GameObject box = Make(name, parent, position, scale, tag);
		box.AddComponent<BoxCollider>();
		return box;
	}

	static Animation Clips(GameObject o, params string[] clips) {
		Animation animation = o.AddComponent<Animation>();
		// Each clip is "name:length", so "run:0.8" gives a 0.8 s clip named run; a clip without a
		// colon throws, and the length parses with the invariant culture that Main sets.
		foreach (string clip in clips) animation.AddClip(clip.Split(':')[0], float.Parse(clip.Split(':')[1]));
		return animation;
	}

	static void Menu() {
		GameObject manager = Make("GameManager");
		main menu = manager.AddComponent<main>();
		manager.AddComponent<AdmobScript>().adUnitId = "ca-app-pub-0000000000000000/0000000000";
		GameObject ui = Make("UI Root");
		// Centred at (240, 160) with size 160, half the 320 height, this camera maps layout units
		// to screen pixels one to one: x 360 gives 240 * (1 + 120 / (160 * 1.5)) = 360.
		Camera ngui = Make("Camera", ui, new Vector3(240, 160, -10), new Vector3(1, 1, 1), "MainCamera").AddComponent<Camera>();
		ngui.orthographicSize = 160;
		menu.Btn_GO = Button("Btn_GO", ui, manager, "gogo");
		menu.Btn_SOUND = Button("Btn_SOUND", ui, manager, "sound");
		// The ON and OFF marks are children of the sound button.
		Make("ON", menu.Btn_SOUND);
		Make("OFF", menu.Btn_SOUND);
		Button("Btn_DOWNLOAD", ui, manager, "download");
		menu.UI_Exit = Make("UI_Exit", ui);
		menu.Btn_QUIT = Button("Btn_QUIT", menu.UI_Exit, manager, "quit");
		// Switched off after its child is made, so Btn_QUIT cannot be tapped until a script turns
		// UI_Exit on.
		menu.UI_Exit.SetActive(false);
		Make("Music").AddComponent<sound>();
		GameObject runner = Make("Menu_PC");
		Clips(runner, "run:0.8").Play("run");
		runner.AddComponent<menu_pc>();
		// The viewport camera shows the menu character in the frame that the two corners mark.
		GameObject viewport = Make("Viewport Camera", null, new Vector3(0, 1, -10), new Vector3(1, 1, 1));
		viewport.AddComponent<Camera>();
		UIViewport frame = viewport.AddComponent<UIViewport>();
		// The two corners span x 120 to 360 and y 100 to 300 in layout units.
		frame.topLeft = Make("TopLeft", ui, new Vector3(120, 300, 0), new Vector3(1, 1, 1)).transform;
		frame.bottomRight = Make("BottomRight", ui, new Vector3(360, 100, 0), new Vector3(1, 1, 1)).transform;
	}

	static void SelectStage() {
		GameObject manager = Make("GameManager");
		select_stage select = manager.AddComponent<select_stage>();
		GameObject ui = Make("UI Root");
		GameObject grid = Make("Grid", ui);
		// The stage button carries a Label and a Lock child and is switched off below, so tap
		// cannot reach this one.
		select.stage = Button("Stage", grid, manager, "StartStage");
		Make("Label", select.stage).AddComponent<UILabel>();
		Make("Lock", select.stage);
		select.stage.SetActive(false);
		Button("Btn_Back", ui, manager, "Back");
		Button("Btn_Reset", ui, manager, "Reset");
	}

	static void Stage() {
		GameObject manager = Make("GameManager");
		player_prepebs stage = manager.AddComponent<player_prepebs>();
		// Play_GUI goes on the manager before the UI exists, and its fields are filled here,
		// before its Start runs in the first frame.
		if (ongui) PlayGui(manager.AddComponent<Play_GUI>());
		GameObject ui = Make("UI Root");
		stage.UI_Controllert = Make("UI_Controllert", ui);
		Button("Btn_Jump", stage.UI_Controllert, manager, "jump");
		Button("Btn_Slide", stage.UI_Controllert, manager, "slide");
		Button("Btn_Dash", stage.UI_Controllert, manager, "dash");
		stage.BG_Gray = Make("BG_Gray", ui);
		stage.FX_Speed = Make("FX_Speed", ui);
		// Handler names become button names: "exit" gives Btn_Exit, "pause" gives Btn_Pause.
		foreach (string handler in new[] { "exit", "resume", "next", "retry", "pause" })
			Button("Btn_" + char.ToUpper(handler[0]) + handler.Substring(1), ui, manager, handler);
		GameObject count = Make("UI_Count", ui);
		Make("Label", count).AddComponent<UILabel>();
		Make("Stage_Label", count).AddComponent<UILabel>();

		// The runner prefab, kept out of the scene until player_prepebs instantiates it.
		GameObject runner = Make("Runner", null, new Vector3(0, 0, 2), new Vector3(1, 1, 1), "Player");
		runner.AddComponent<CharacterController>();
		// Clip lengths in seconds; a playing clip stops after that much scaled time unless its
		// wrap mode is Loop.
		Clips(runner, "fall:1", "run:0.8", "jump_1:1.2", "jump_2:0.3", "slide:1", "dash:0.5");
		runner.AddComponent<charControllerMovement>();
		gameplay play = runner.AddComponent<gameplay>();
		// Positions are world ones: the runner stands at z 2, so the shadow sits 0.3 behind it and
		// 0.1 above the ground top.
		play.shadow = Make("Shadow", runner, new Vector3(0, 0.1f, 1.7f), new Vector3(1, 1, 1));
		play.shadow.AddComponent<Renderer>();
		// At (0, 3, -4) the camera is 3 above and 6 behind the runner at z 2, the same as the
		// cam_offset_y 3 and cam_offset_z 6 given to MainCam below.
		GameObject eye = Make("Camera", runner, new Vector3(0, 3, -4), new Vector3(1, 1, 1), "MainCamera");
		eye.AddComponent<Camera>();
		MainCam follow = eye.AddComponent<MainCam>();
		follow.ace = runner.transform;
		follow.cam_offset_y = 3;
		follow.cam_offset_z = 6;
		// Taken out of Engine.objects with all its children, so no frame runs its scripts and Find
		// does not see it; Instantiate's copy is named Runner(Clone), and references inside it,
		// such as follow.ace, point at the copy.
		Engine.Prefab(runner);
		stage.player = runner;

		GameObject pages = Make("Tutorial");
		tutorial tutorial = pages.AddComponent<tutorial>();
		tutorial.tuto_jump = new GUIStyle { name = "tuto_jump" };
		tutorial.tuto_sliding = new GUIStyle { name = "tuto_sliding" };
		tutorial.tuto_dash = new GUIStyle { name = "tuto_dash" };
		// The tutorial pages are kept out of the scene the same way.
		Engine.Prefab(pages);
		stage.tutorial = pages;

		// The track: ground in 20-unit segments, a low block to jump over at z 40, a bar to slide
		// under at z 80, a wall to dash through at z 120, props beside and inside, the Finish at 250.
		Vector3 one = new Vector3(1, 1, 1);
		// Fourteen segments at z 0, 20, up to 260; each ground box is 20 long and centred on its
		// segment, so the ground runs from z -10 to 270 with its top at y 0.
		for (int i = 0; i < 14; i++) {
			GameObject segment = Make("Segment_" + i, null, new Vector3(0, 0, 20 * i), one, "load");
			Box("Ground", segment, new Vector3(0, -0.5f, 20 * i), new Vector3(10, 1, 20));
			// The crate belongs to its segment, which carries the load tag; the tree stands at the
			// root, beside the track at x -7.
			Make("Crate", segment, new Vector3(4, 0.5f, 20 * i + 5), one).AddComponent<BGAni_load>().ani_num = 2;
			Make("Tree", null, new Vector3(-7, 1, 20 * i + 10), one).AddComponent<BGAni>().ani_num = 2;
		}
		// Find here searches every object, active or not, and throws if none matches; the block
		// rises from y 0 to 1.
		Box("Block", Find("Segment_2"), new Vector3(0, 0.5f, 40), new Vector3(10, 1, 1), "dead");
		// The bar fills y 1 to 3.
		Box("Bar", Find("Segment_4"), new Vector3(0, 2, 80), new Vector3(10, 2, 1), "dead");
		// The bricks, y 0 to 5, hang under a Wall object inside Segment_6 and carry the
		// broken_wall tag; the Wall itself stays Untagged.
		Box("Bricks", Make("Wall", Find("Segment_6")), new Vector3(0, 2.5f, 120), new Vector3(10, 5, 1), "broken_wall");
		Make("Finish", null, new Vector3(0, 0, 250), one, "Finish");
	}

	/// <summary>
	/// Unlike GameObject.Find, it also finds inactive objects, and it throws when no object has the
	/// name.
	/// </summary>
	static GameObject Find(string name) { return Engine.objects.First(o => o.name == name); }

	// Play_GUI's placeholder textures, named after its fields: 3x their size on a 480x320 layout.
	static void PlayGui(Play_GUI hud) {
		// GetFields returns public fields only, so private styles or textures stay unset.
		foreach (System.Reflection.FieldInfo field in typeof(Play_GUI).GetFields()) {
			if (field.FieldType == typeof(GUIStyle)) field.SetValue(hud, new GUIStyle { name = field.Name });
			if (field.FieldType == typeof(Texture)) {
				bool button = field.Name.StartsWith("Btn_"), pause = field.Name == "Btn_Pause";
				// Btn_Pause is 120x120, every other Btn_ texture 600x120, and the rest 1440x960:
				// three times 40x40, 200x40 and the full 480x320 screen.
				field.SetValue(hud, new Texture { name = field.Name, width = pause ? 120 : button ? 600 : 1440, height = button ? 120 : 960 });
			}
		}
	}
}
