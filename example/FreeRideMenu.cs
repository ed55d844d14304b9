// The host's part, as Unity plays it in the game: builds the free-ride menu in code, as its scene
// holds it (scenes are not written here), then taps each object named on the command line, or
// presses Escape or Menu, and prints what the screen shows after each.
using System;
using System.Linq;
using UnityEngine;

public static class FreeRideMenu {
	static int buttons;

	// An object with placeholder parts, inactive until its scene is activated.
	public static GameObject Make(string name, Transform parent, params Type[] components) {
		GameObject g = new GameObject(name);
		g.active = false;
		if(parent != null) g.transform.parent = parent;
		foreach(Type t in components) g.AddComponent(t);
		return g;
	}

	// Each button in a place of its own, all at the same depth in front of the camera.
	static GameObject Button(string name, Transform parent, params Type[] components) {
		GameObject g = Make(name, parent, components.Append(typeof(BoxCollider)).ToArray());
		g.transform.position = new Vector3(-6 + 4 * (buttons % 4), 4 - 3 * (buttons / 4), 10);
		buttons++;
		return g;
	}

	// A next and a previous button with the same action; the scene sets fwd false on the second.
	static Component[] Arrows(string name, Transform parent, Type action) {
		Component[] pair = { Button(name + "Next", parent, action).GetComponent(action), Button(name + "Prev", parent, action).GetComponent(action) };
		action.GetField("fwd").SetValue(pair[1], false);
		return pair;
	}

	public static Transform Build() {
		buttons = 0;
		GameObject cam = Make("Main Camera", null, typeof(Camera), typeof(AudioSource));
		cam.tag = "MainCamera";
		GameObject start = Make("Start", null, typeof(CurrentConfigScript));
		Transform menu = Make("FreeRideMenu", null, typeof(MenuBackground)).transform;

		Transform cars = Make("CarChooser", menu, typeof(CarManagement)).transform;
		Transform models = Make("CarModels", cars).transform, plates = Make("CarPlates", cars).transform;
		foreach(CarBrand car in Enum.GetValues(typeof(CarBrand))) {
			Make(car.ToString(), models, typeof(Renderer));
			Make("Plate" + car, plates, typeof(Renderer));
		}
		cars.GetComponent<CarManagement>().ghostMaterials = models.Cast<Transform>().Select(m => new Material { color = new Color(1, 1, 1, 0.5f) }).ToArray();
		Transform props = Make("CarProperties", cars).transform;
		foreach(string text in new[] { "PropMassText", "PropPowerText", "PropGripText", "PropTopSpeedText", "UnaccessibleText" }) Make(text, props, typeof(TextMesh));
		Arrows("Car", cars, typeof(ChooseCarAction));

		Transform tracks = Make("FreeChooseTrack", menu, typeof(TrackManagement)).transform;
		Transform trackModels = Make("TrackModels", tracks).transform;
		foreach(Track track in Enum.GetValues(typeof(Track))) Make(track.ToString(), trackModels, typeof(Renderer));
		Make("TrackRecordText", tracks, typeof(TextMesh));
		Arrows("Track", tracks, typeof(ChooseTrackAction));

		Arrows("Laps", menu, typeof(LapsNumberAction));
		Make("LapsNumberDisplay", menu, typeof(TextMesh), typeof(LapsNumberDisplay));
		TextMesh diffName = Make("DiffText", menu, typeof(TextMesh)).GetComponent<TextMesh>();
		TextMesh diffExplanation = Make("DiffExplanation", menu, typeof(TextMesh)).GetComponent<TextMesh>();
		foreach(ChangeDiffAction diff in Arrows("Diff", menu, typeof(ChangeDiffAction))) {
			diff.diffDisplay = diffName;
			diff.diffExplanation = diffExplanation;
		}
		Transform meter = Make("CarHandlingDiffMeter", menu, typeof(HandlingDiffManagement)).transform;
		meter.GetComponent<HandlingDiffManagement>().diffLevelBars = Enumerable.Range(1, 5).Select(i => Make("Bar" + i, meter, typeof(Renderer)).transform).ToArray();

		Button("ButtonBuy", menu, typeof(BuyFullGameAction));
		Button("ButtonOFsmall", menu);
		MenuShiftAction go = Button("ButtonGo", menu, typeof(MenuShiftAction)).GetComponent<MenuShiftAction>();
		go.targetMenu = Make("LoadingMenu", null, typeof(LoadingScreenManagement), typeof(LoadingAction)).transform;
		go.shiftMode = MenuChangeMode.Right;
		LoadingScreenManagement loading = go.targetMenu.GetComponent<LoadingScreenManagement>();
		loading.freeContent = Make("FreeContent", go.targetMenu).transform;
		loading.fullContent = Make("FullContent", go.targetMenu).transform;

		foreach(GameObject g in new[] { cam, start, menu.gameObject }) g.SetActiveRecursively(true);
		Engine.Frame();
		return menu;
	}

	// A touch that begins on the object, then frames until nothing turns.
	public static bool Tap(string name) {
		GameObject g = GameObject.Find(name);
		if(g == null) return false;
		TouchAt(g.transform.position);
		Settle();
		return true;
	}

	// The next frame's touch, beginning where the camera shows that point.
	public static void TouchAt(Vector3 position) {
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = Camera.main.WorldToScreenPoint(position) } };
	}

	public static void Press(KeyCode key) {
		Input.keysDown.Add(key);
		Settle();
	}

	// Two frames at a time, until the camera's rotation stays as it was, or a level load took it.
	static void Settle() {
		object last;
		do {
			last = Camera.main?.transform.rotation;
			Engine.Frame();
			Engine.Frame();
		} while(Camera.main != null && !Camera.main.transform.rotation.Equals(last));
	}

	static string Showing(Transform parent) {
		return string.Join(" ", parent.Cast<Transform>().Where(t => t.renderer.enabled).Select(t => t.name + (t.renderer.material.color.a < 1 ? " (ghost)" : "")));
	}

	static string Text(Transform t) { return t.GetComponent<TextMesh>().text.Replace("\n", " "); }

	static void Show(Transform menu) {
		string level = Application.loadedLevelName ?? (Application.loadedLevel < 0 ? null : Application.loadedLevel.ToString());
		if(level != null) {
			Console.WriteLine("  Level loaded: " + level + "; the menu is gone.");
			return;
		}
		Transform cars = menu.FindChild("CarChooser"), tracks = menu.FindChild("FreeChooseTrack");
		Console.WriteLine("  Car: " + Showing(cars.FindChild("CarModels")) + ", plate: " + Showing(cars.FindChild("CarPlates")));
		Console.WriteLine("  " + string.Join(" | ", cars.FindChild("CarProperties").Cast<Transform>().Select(Text).Where(s => s != "")));
		Console.WriteLine("  Track: " + Showing(tracks.FindChild("TrackModels")) + ", " + Text(tracks.FindChild("TrackRecordText")));
		Console.WriteLine("  Laps: " + Text(menu.FindChild("LapsNumberDisplay")) + ", difficulty: " + Text(menu.FindChild("DiffText")) + " (" + Text(menu.FindChild("DiffExplanation")) + ")");
		Console.WriteLine("  Handling meter: " + menu.FindChild("CarHandlingDiffMeter").Cast<Transform>().Count(t => t.renderer.enabled) + " bars");
		Console.WriteLine("  Buttons: " + string.Join(" ", new[] { "ButtonGo", "ButtonBuy", "ButtonOFsmall" }.Where(b => menu.FindChild(b).gameObject.active)));
		if(Application.openedURL != null) Console.WriteLine("  Address opened: " + Application.openedURL);
		if(Application.quitRequested) Console.WriteLine("  The game asked to quit.");
	}

	static void Main(string[] args) {
		Transform menu = Build();
		Show(menu);
		foreach(string arg in args) {
			Console.WriteLine("> " + arg);
			if(arg == "Escape" || arg == "Menu") {
				Press((KeyCode) Enum.Parse(typeof(KeyCode), arg));
			} else if(!Tap(arg)) {
				Console.WriteLine("  No active object is named " + arg + ".");
				continue;
			}
			Show(menu);
		}
	}
}
