/*
 * Runs each menu job through a fresh world in which the free-ride menu is rebuilt, then drives it
 * with taps, touches, key presses and counted frames. After each step it checks renderers, texts,
 * active flags and the config holder. The engine, the config holder, player prefs, the build type
 * and the advert flags are static and shared, so tests must not run in parallel. A test that
 * switches to the full build switches back in a finally block. `Frames` converts seconds into
 * frame steps, and the loading menu's level load is switched off wherever a menu turn has to
 * finish.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the menus do, then the rules under them. Each test gets a new world on
// the stand-in, with the example's free-ride menu built as its scene holds it.
public class JobTests {
	/// <summary>
	/// Root of the menu built for this test; a new one is built for every test instance.
	/// </summary>
	Transform menu;

	/// <summary>
	/// xUnit makes a new instance for each test. The reset has to come before the build so that the
	/// menu lands in an empty world.
	/// </summary>
	public JobTests() {
		Engine.Reset();
		menu = FreeRideMenu.Build();
	}

	/// <summary>
	/// Looked up by name on every use, so it always finds the holder of the current world after a
	/// reset.
	/// </summary>
	static CurrentConfig Config { get { return GameObject.Find("CurrentConfigHolder").GetComponent<CurrentConfig>(); } }

	static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	/// <summary>
	/// Names of the children whose renderers are on, in child order. Callers use it to tell which
	/// model, plate or meter bar is visible.
	/// </summary>
	static string[] Shown(Transform parent) { return parent.Cast<Transform>().Where(t => t.renderer.enabled).Select(t => t.name).ToArray(); }

	/// <summary>
	/// `GameObject.Find` sees only active objects, so this lists which of the three buttons are
	/// switched on, in this fixed order rather than scene order.
	/// </summary>
	static string[] Buttons() { return new[] { "ButtonGo", "ButtonBuy", "ButtonOFsmall" }.Where(b => GameObject.Find(b) != null).ToArray(); }

	/// <summary>
	/// Runs sixty frames for each second asked; for example, 1.5 gives 90 frames.
	/// </summary>
	static void Frames(float seconds) {
		for(int i = 0; i < seconds * 60; ++i) Engine.Frame();
	}

	// The loading menu, without its level load, so the turn to it can end.
	Transform LoadingMenu() {
		// Taken from Go's own shift action, so this is the very menu that tapping Go turns to.
		Transform loading = menu.FindChild("ButtonGo").GetComponent<MenuShiftAction>().targetMenu;
		loading.GetComponent<LoadingAction>().enabled = false;
		return loading;
	}

	/// <summary>
	/// The holder made by the built menu must survive the start script and a level load without a
	/// second copy appearing. The start script also turns the compass off, sets the screen never to
	/// sleep and records the free build type.
	/// </summary>
	[Fact]
	public void StartUpMakesOneKeptHolder() {
		CurrentConfig config = Config;
		FreeRideMenu.Make("Start", null, typeof(CurrentConfigScript)).active = true;
		Application.LoadLevel(1);
		Assert.Same(config, Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(CurrentConfig))));
		Assert.False(Input.compass.enabled);
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.Equal("Free", PlayerPrefs.GetString("BuildType"));
		Assert.Equal("Free", AdvertiseController.buildTypePreference);
	}

	/// <summary>
	/// The action is named only by a string, so the test checks that a component of that name gets
	/// added when the Menu key is pressed.
	/// </summary>
	[Fact]
	public void GenericMenuAddsItsActionAndMenuLoadsTheFirstLevel() {
		menu.gameObject.active = false; // its MenuBackground answers the Menu key too
		GameObject g = FreeRideMenu.Make("Menu", null, typeof(GenericMenu));
		g.GetComponent<GenericMenu>().actionName = "HideItHandler";
		g.active = true;
		FreeRideMenu.Press(KeyCode.Menu);
		Assert.NotNull(g.GetComponent<HideItHandler>());
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// The second tap comes 0.2 s into the turn. Because the camera ends at exactly 90 degrees
	/// rather than 180, that tap started no second turn.
	/// </summary>
	[Fact]
	public void GoTurnsToItsMenuAndIgnoresTapsWhileTurning() {
		Transform loading = LoadingMenu();
		FreeRideMenu.TouchAt(menu.FindChild("ButtonGo").position);
		Frames(0.2f);
		FreeRideMenu.Tap("ButtonGo");
		Assert.True(Camera.main.transform.rotation == Quaternion.AngleAxis(90, Vector3.up));
		Assert.True(loading.gameObject.active && AdvertiseController.bigAdShown);
		Assert.False(menu.gameObject.active);
	}

	/// <summary>
	/// Tagging Go as the return button makes Escape run it. The held key starts a turn, which is
	/// still running after 0.2 s; a second Escape during it leaves the camera at one 90-degree turn
	/// and clears the flag once the turn ends.
	/// </summary>
	[Fact]
	public void EscapeRunsTheReturnButtonOnce() {
		Transform loading = LoadingMenu();
		GameObject.Find("ButtonGo").tag = "menu_return";
		Input.keysDown.Add(KeyCode.Escape);
		Frames(0.2f);
		Assert.True(Config.executingMenuAction);
		FreeRideMenu.Press(KeyCode.Escape);
		Assert.True(Camera.main.transform.rotation == Quaternion.AngleAxis(90, Vector3.up));
		Assert.False(Config.executingMenuAction);
		Assert.True(loading.gameObject.active);
	}

	/// <summary>
	/// Escape quits only once a child named ButtonOff exists under the menu, which marks it as the
	/// main menu.
	/// </summary>
	[Fact]
	public void EscapeQuitsOnlyTheMainMenuAndMenuLoadsTheFirstLevel() {
		FreeRideMenu.Press(KeyCode.Escape);
		Assert.False(Application.quitRequested);
		FreeRideMenu.Make("ButtonOff", menu).active = true;
		FreeRideMenu.Press(KeyCode.Escape);
		Assert.True(Application.quitRequested);
		FreeRideMenu.Press(KeyCode.Menu);
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// Stepping back from the starting car wraps to Interceptor, the last car, which is locked in
	/// this build. It is drawn with ghost material 3, shows no mass, shows the purchase text and
	/// offers only Buy. Stepping forward again returns to Pickup, with its mass, the Go and small
	/// buttons, and one meter bar.
	/// </summary>
	[Fact]
	public void CarChoiceWrapsAndShowsTheCarItsTextsButtonsAndMeter() {
		Transform cars = menu.FindChild("CarChooser"), models = cars.FindChild("CarModels");
		FreeRideMenu.Tap("CarPrev");
		Assert.Equal(new[] { "Interceptor" }, Shown(models));
		Assert.Same(cars.GetComponent<CarManagement>().ghostMaterials[3], models.FindChild("Interceptor").renderer.material);
		Assert.Equal(new[] { "PlateInterceptor" }, Shown(cars.FindChild("CarPlates")));
		Assert.Equal("", Text("PropMassText"));
		Assert.Equal("This car is not available. Purchase\nthe full game and win\nthe Tournament to get it.", Text("UnaccessibleText"));
		Assert.Equal(new[] { "ButtonBuy" }, Buttons());
		FreeRideMenu.Tap("CarNext");
		Assert.Equal(new[] { "Pickup" }, Shown(models));
		Assert.Equal("Mass: 1900 kg", Text("PropMassText"));
		Assert.Equal("", Text("UnaccessibleText"));
		Assert.Equal(new[] { "ButtonGo", "ButtonOFsmall" }, Buttons());
		Assert.Equal(new[] { "Bar1" }, Shown(menu.FindChild("CarHandlingDiffMeter")));
	}

	/// <summary>
	/// The stored record of 83.5 s is shown as 1:23.50, that is 1 minute and 23.50 seconds. Its key
	/// is the track name followed by the car name. Going back twice from Blight wraps to Rockies,
	/// which has no record and, being locked, offers no button; one step forward from there reaches
	/// Dockyard.
	/// </summary>
	[Fact]
	public void TrackChoiceWrapsAndShowsTheTrackRecordButtonsAndMeter() {
		Transform tracks = menu.FindChild("FreeChooseTrack");
		PlayerPrefs.SetFloat("BlightPickup", 83.5f);
		FreeRideMenu.Tap("TrackNext");
		Assert.Equal(new[] { "Blight" }, Shown(tracks.FindChild("TrackModels")));
		Assert.Equal("Record: 1:23.50", Text("TrackRecordText"));
		Assert.Equal(2, Shown(menu.FindChild("CarHandlingDiffMeter")).Length);
		FreeRideMenu.Tap("TrackPrev");
		FreeRideMenu.Tap("TrackPrev");
		Assert.Equal(new[] { "Rockies" }, Shown(tracks.FindChild("TrackModels")));
		Assert.Equal("No record yet", Text("TrackRecordText"));
		Assert.Empty(Buttons()); // Buy is for a car that is not in this build, not for a track
		FreeRideMenu.Tap("TrackNext");
		Assert.Equal(Track.Dockyard, Config.track);
	}

	/// <summary>
	/// Two steps forward land on 1 and one step back lands on 4. With a range of 1 to 4, the count
	/// starts at 3 and wraps at both ends.
	/// </summary>
	[Fact]
	public void LapsWrapBothWays() {
		FreeRideMenu.Tap("LapsNext");
		FreeRideMenu.Tap("LapsNext");
		Assert.Equal("1", Text("LapsNumberDisplay"));
		FreeRideMenu.Tap("LapsPrev");
		Assert.Equal("4", Text("LapsNumberDisplay"));
	}

	/// <summary>
	/// Back from the start gives Hard, then forward gives the no-drift level, then forward again
	/// gives Medium, so the three levels cycle.
	/// </summary>
	[Fact]
	public void DifficultyCyclesWithItsExplanation() {
		FreeRideMenu.Tap("DiffPrev");
		Assert.Equal("Hard", Text("DiffText"));
		Assert.StartsWith("Full drift", Text("DiffExplanation"));
		FreeRideMenu.Tap("DiffNext");
		Assert.StartsWith("No drift", Text("DiffExplanation"));
		FreeRideMenu.Tap("DiffNext");
		Assert.Equal("Medium", Text("DiffText"));
		Assert.StartsWith("Light drift", Text("DiffExplanation"));
	}

	[Fact]
	public void SlidersSetTheVolumesAndSnapToSilence() {
		Transform sound = FreeRideMenu.Make("Sound", null, typeof(AudioSource)).transform;
		foreach(string part in new[] { "Music", "FX" }) {
			// Four vertices and four UVs give the volume component room to move vertex 3 and UV 1
			// of the bar.
			FreeRideMenu.Make(part + "VolumeBar", sound, typeof(MeshFilter)).GetComponent<MeshFilter>().mesh = new Mesh { vertices = new Vector3[4], uv = new Vector2[4] };
			GameObject col = FreeRideMenu.Make(part + "VolumeCollider", sound, typeof(BoxCollider));
			// Each collider is 4 wide and centred on x = 0. Music sits at y = -4 and effects at y
			// = -5.5, so a touch picks its bar by height.
			col.transform.position = new Vector3(0, part == "FX" ? -5.5f : -4, 10);
			col.GetComponent<BoxCollider>().size = new Vector3(4, 1, 1);
		}
		sound.gameObject.AddComponent<AudioManagement>();
		// Set before activation, so the first frame has to copy it into the source's volume.
		Config.fxVolume = 0.5f;
		sound.gameObject.SetActiveRecursively(true);
		Engine.Frame();
		Assert.Equal(0.5f, sound.audio.volume);
		// A touch at x = 1 on the music bar gives volume 0.25, which moves the bar's vertex 3 to x
		// = -1 and its UV to 0.55.
		FreeRideMenu.TouchAt(new Vector3(1, -4, 10));
		Engine.Frame();
		Mesh bar = sound.FindChild("MusicVolumeBar").GetComponent<MeshFilter>().mesh;
		Assert.Equal(0.25f, Camera.main.audio.volume, 4);
		Assert.Equal(0.25f, Config.musicVolume, 4);
		Assert.Equal(-1f, bar.vertices[3].x, 4);
		Assert.Equal(0.55f, bar.uv[1].x, 4);
		// A touch at x = 1.8 on the effects bar snaps the volume to zero. The music level times
		// the listener volume stays 0.25, and the source keeps playing silently.
		FreeRideMenu.TouchAt(new Vector3(1.8f, -5.5f, 10));
		Engine.Frame();
		Assert.Equal(0f, sound.audio.volume);
		Assert.Equal(0.25f, Camera.main.audio.volume * AudioListener.volume, 4);
		Assert.Equal(0f, Config.fxVolume);
		Assert.True(sound.audio.isPlaying);
	}

	[Fact]
	public void CreditsScrollFadeInAndStartOver() {
		Transform credits = FreeRideMenu.Make("Credits", null).transform;
		FreeRideMenu.Make("Title", credits, typeof(Renderer)).GetComponent<Renderer>().material.color = new Color(1, 0, 0, 1);
		Transform link = FreeRideMenu.Make("Link", credits, typeof(Renderer), typeof(BoxCollider)).transform;
		link.localPosition = new Vector3(0, -7, 0);
		Transform last = FreeRideMenu.Make("Last", credits, typeof(Renderer)).transform;
		last.localPosition = new Vector3(0, 4, 0);
		credits.gameObject.AddComponent<CreditsScroll>().lastCredit = last;
		credits.gameObject.SetActiveRecursively(true);
		// After 90 frames the last credit has risen from 4 to about 6. The link has faded halfway
		// in with red 1, and its collider is on.
		Frames(1.5f);
		Assert.InRange(last.position.y, 6, 6.05f);
		Assert.Equal(1, link.renderer.material.color.r);
		Assert.InRange(link.renderer.material.color.a, 0.45f, 0.55f);
		Assert.True(link.GetComponent<BoxCollider>().enabled);
		// Deactivating and reactivating must restore the start: the last credit back at 4, the
		// link invisible and not clickable.
		credits.gameObject.active = false;
		credits.gameObject.active = true;
		Assert.Equal(4, last.position.y);
		Assert.Equal(0, link.renderer.material.color.a);
		Assert.False(link.GetComponent<BoxCollider>().enabled);
	}

	/// <summary>
	/// Sets the tournament before activation, wires every display part, then runs one frame so the
	/// display has filled its texts.
	/// </summary>
	CurrentTournamentDisplay Standings(Tournament tour) {
		Config.tournament = tour;
		GameObject g = FreeRideMenu.Make("Standings", null, typeof(TextMesh), typeof(Renderer), typeof(CurrentTournamentDisplay));
		CurrentTournamentDisplay d = g.GetComponent<CurrentTournamentDisplay>();
		// A local function that makes each named part as a child text with a renderer.
		TextMesh Part(string name) { return FreeRideMenu.Make(name, g.transform, typeof(TextMesh), typeof(Renderer)).GetComponent<TextMesh>(); }
		d.tourPointsDisplay = Part("Points");
		d.tourLabelDisplay = Part("Label");
		d.tourBottomLine = Part("BottomLine");
		d.nextPhaseName = Part("NextPhase");
		d.interceptorTeaser = Part("InterceptorTeaser").transform;
		d.rockiesTeaser = Part("RockiesTeaser").transform;
		d.buttonNext = Part("ButtonNext").transform;
		d.buttonRestart = Part("ButtonRestart").transform;
		g.SetActiveRecursively(true);
		Engine.Frame();
		return d;
	}

	/// <summary>
	/// With no tournament, the teaser and Next are shown and Restart is hidden. Driver 2 is renamed
	/// and given 10 points, so it leads. Its name is cut to its first 20 characters. The others tie
	/// at 0 and keep driver order: You, Alex, Carla, Dario and Elena. The text is then squeezed to
	/// 10/11.5 of its width.
	/// </summary>
	[Fact]
	public void StandingsShowTheTeaserOrTheDriversByPointsSqueezed() {
		CurrentTournamentDisplay d = Standings(null);
		Assert.StartsWith("No active tournament", d.tourLabelDisplay.text);
		Assert.True(d.interceptorTeaser.renderer.enabled && d.buttonNext.renderer.enabled);
		Assert.False(d.buttonRestart.renderer.enabled);
		Tournament tour = new Tournament { phase = 1 };
		tour.drivers[2].name = "A driver with a very long name";
		tour.results[2].points = 10;
		d = Standings(tour);
		Assert.Equal("1. A driver with a very\n2. You\n3. Alex\n4. Carla\n5. Dario\n6. Elena\n", d.GetComponent<TextMesh>().text);
		Assert.Equal("10\n0\n0\n0\n0\n0\n", d.tourPointsDisplay.text);
		Assert.Equal(10 / 11.5f, d.transform.localScale.x, 4);
		Assert.True(d.buttonRestart.renderer.enabled);
	}

	// Drivers 1 to 5 have 1 to 5 points.
	[Theory]
	[InlineData(0, 0, "Tournament contenders:\n", "The first phase is:", "Dockyard")]
	[InlineData(2, 9, "Standing after 2 races:\n", "You have qualified\nto the next phase:", "Canyon")]
	[InlineData(4, 0, "Standing before the Great Final:\n", "You have not qualified\nto the next phase.", null)]
	[InlineData(5, 9, "Final standing:\n", "You have won the Tournament!", null)]
	[InlineData(5, 0, "Final standing:\n", "The Tournament is finished.", null)]
	public void StandingsHeadingAndBottomLineFollowThePhase(int phase, int playerPoints, string heading, string bottomLine, string next) {
		// Driver i gets i points and the player gets playerPoints. So 9 points puts the player
		// first, and 0 points puts the player last, behind drivers 1 to 5.
		Tournament tour = new Tournament { phase = phase };
		for(int i = 0; i < 6; ++i) tour.results[i].points = (i == 0) ? playerPoints : i;
		CurrentTournamentDisplay d = Standings(tour);
		Assert.Equal(heading, d.tourLabelDisplay.text);
		Assert.Equal(bottomLine, d.tourBottomLine.text);
		Assert.Equal(next != null, d.nextPhaseName.renderer.enabled);
		if(next != null) Assert.Equal(next, d.nextPhaseName.text);
	}

	/// <summary>
	/// After Blight is chosen, one frame shows the advert and the free content, and the next frame
	/// loads Blight. In tournament mode, phase 3 loads Factory whatever track was chosen. The full
	/// build shows neither the advert nor the free content.
	/// </summary>
	[Fact]
	public void LoadingShowsItsBuildsContentAndLoadsTheChosenOrTournamentTrack() {
		Transform loading = menu.FindChild("ButtonGo").GetComponent<MenuShiftAction>().targetMenu;
		FreeRideMenu.Tap("TrackNext");
		FreeRideMenu.TouchAt(menu.FindChild("ButtonGo").position);
		Engine.Frame();
		Assert.True(AdvertiseController.bigAdShown);
		Assert.False(loading.FindChild("FullContent").gameObject.active);
		Assert.True(loading.FindChild("FreeContent").gameObject.active);
		Engine.Frame();
		Assert.Equal("Blight", Application.loadedLevelName);
		Config.gameMode = GameMode.Tournament;
		Config.tournament = new Tournament { phase = 3 };
		FreeRideMenu.Make("Loader", null, typeof(LoadingAction)).active = true;
		Engine.Frame();
		Assert.Equal("Factory", Application.loadedLevelName);
		// Static, so it is reset in finally to keep the remaining tests on the free build.
		CurrentConfig.BUILD_TYPE = BuildType.Full;
		try {
			AdvertiseController.bigAdShown = false;
			LoadingScreenManagement screen = FreeRideMenu.Make("Loading", null, typeof(LoadingScreenManagement)).GetComponent<LoadingScreenManagement>();
			screen.freeContent = FreeRideMenu.Make("FreeContent", screen.transform).transform;
			screen.fullContent = FreeRideMenu.Make("FullContent", screen.transform).transform;
			screen.gameObject.SetActiveRecursively(true);
			Assert.False(AdvertiseController.bigAdShown || screen.freeContent.gameObject.active);
			Assert.True(screen.fullContent.gameObject.active);
		} finally {
			CurrentConfig.BUILD_TYPE = BuildType.Free;
		}
	}

	/// <summary>
	/// Three steps forward land on a car this build lacks, where Buy is offered and opens a store
	/// details page.
	/// </summary>
	[Fact]
	public void BuyOpensTheFullBuildsStorePage() {
		FreeRideMenu.Tap("CarNext");
		FreeRideMenu.Tap("CarNext");
		FreeRideMenu.Tap("CarNext");
		FreeRideMenu.Tap("ButtonBuy");
		Assert.StartsWith("market://details?id=", Application.openedURL);
	}

	// OpenFeint is ready at once, just before its 21st check, or too late.
	[Theory]
	[InlineData(0f, true)]
	[InlineData(10.9f, true)]
	[InlineData(11.2f, false)]
	public void OpenFeintMenuOpensOnceReadyAndGivesUpAfter21Checks(float readyAfter, bool opens) {
		// The controller is marked not ready just after the tap and ready after readyAfter
		// seconds. Ready at once or after 10.9 s opens the target menu; after 11.2 s the button
		// has given up and the main menu stays.
		Transform main = FreeRideMenu.Make("Main", null).transform;
		GameObject button = FreeRideMenu.Make("ButtonOF", main, typeof(BoxCollider), typeof(EnterOFMenuAction));
		button.transform.position = new Vector3(0, 5.5f, 10);
		Transform target = button.GetComponent<EnterOFMenuAction>().targetMenu = FreeRideMenu.Make("OFMenu", null).transform;
		main.gameObject.SetActiveRecursively(true);
		Engine.Frame();
		FreeRideMenu.TouchAt(button.transform.position);
		Engine.Frame();
		OpenFeintController.initialized = false;
		Frames(readyAfter);
		OpenFeintController.initialized = true;
		Frames(3);
		Assert.Equal(opens, target.gameObject.active);
		Assert.Equal(!opens, main.gameObject.active);
	}

	/// <summary>
	/// Vertices at x = 1 and x = 3 have centre 2, so centring moves them to -1 and 1. After 60
	/// frames the car has turned 20 degrees about the forward axis.
	/// </summary>
	[Fact]
	public void TurntableCentresTheMeshAndTurns() {
		GameObject car = FreeRideMenu.Make("Car", null, typeof(MeshFilter));
		car.GetComponent<MeshFilter>().mesh.vertices = new[] { new Vector3(1, 0, 0), new Vector3(3, 1, 0) };
		car.AddComponent<CarPresentation>();
		car.active = true;
		Frames(1);
		Assert.Equal(new[] { -1f, 1f }, car.GetComponent<MeshFilter>().mesh.vertices.Select(v => v.x));
		Assert.True(car.transform.rotation == Quaternion.AngleAxis(20, Vector3.forward));
	}

	[Fact]
	public void HideMeHidesTheRenderer() {
		GameObject g = FreeRideMenu.Make("Hint", null, typeof(Renderer), typeof(HideItHandler));
		g.GetComponent<HideItHandler>().HideMe();
		Assert.False(g.GetComponent<Renderer>().enabled);
	}
}
