// The start: plays Unity's part. It builds the game's three scenes in code and registers them as
// build indexes 0 to 2, loads scene 0, then runs frames and passes on the player's touches, keys and
// the cars' trigger contacts as commands read from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		// Build has to come first: LoadScene only records the index, and the next Engine.Step
		// looks the builder up in Engine.scenes, which throws if none is registered.
		Build();
		SceneManager.LoadScene(0);
		// 0.1 s is two frames of 0.05 s. The first loads scene 0 and runs Awake, OnEnable, Start
		// and Update. The second runs another Update and coroutine pass.
		Run("wait 0.1");
		string line;
		// Reading stops at the end of input or once Application.Quit has set Engine.quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// A malformed line throws here and is reported: a missing word, an unreadable number
			// or an unknown key. Exceptions inside a script's own methods are caught by
			// Engine.Send instead and written to standard error.
			try { Run(line); }
			catch (Exception e) { Console.WriteLine("bad command: " + e.Message); }
		}
	}

	public static void Build()
	{
		Engine.scenes[0] = () => Make("Loading").AddComponent<Loading1>();
		Engine.scenes[1] = Menu;
		Engine.scenes[2] = Level;
	}

	/// <summary>One command: wait, call, enter/stay/exit, slide, key or show.</summary>
	public static void Run(string line)
	{
		// There are at most four parts, so the argument of call keeps its spaces: "call Menu
		// MenuSelection a b" passes "a b". Words must be one space apart, since a double space
		// yields an empty part. An empty line falls through to the help text.
		var words = line.TrimStart().Split(' ', 4);
		switch (words[0])
		{
			case "wait":
				// Seconds become frames by rounding seconds / 0.05, so "wait 3.05" runs 61 frames
				// and "wait 0.02" runs none. Time.timeScale does not change the count, only each
				// frame's deltaTime.
				for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.frameTime); i > 0 && !Engine.quit; i--)
					Engine.Step();
				break;
			case "call":
				// The argument goes as a string, or null when none is given. When the object is
				// not active, Find has already printed a note and ?. skips the call. When no
				// script has the method, the default RequireReceiver writes a note to standard
				// error.
				Find(words[1])?.SendMessage(words[2], words.Length > 3 ? words[3] : null);
				break;
			case "enter":
			case "stay":
			case "exit":
				// The second name is the other party: its Collider is what the handler receives,
				// so it needs one. Both objects must be active for Find to see them.
				var collider = Find(words[2])?.GetComponent<Collider>();
				if (collider != null)
					Find(words[1])?.SendMessage("OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), collider, SendMessageOptions.DontRequireReceiver);
				break;
			case "slide":
				// Unlike the other verbs, this one is not null-checked: an inactive or unknown
				// object throws after Find's note, and Main reports it. The value is only stored,
				// and nothing is told of the change.
				Find(words[1]).GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
				break;
			case "key":
				// Parsing is case-sensitive and limited to the KeyCode names. The first Step holds
				// the key, so GetKey is true during it; the second releases it, so GetKeyUp is
				// true.
				Engine.Press(Enum.Parse<KeyCode>(words[1]));
				Engine.Step();
				Engine.Step();
				break;
			case "show":
				// Load clears the skybox, so this line appears only after a script of the loaded
				// scene has set one.
				if (RenderSettings.skybox != null) Console.WriteLine("sky: " + RenderSettings.skybox.name);
				// Roots come in creation order; Show walks their children and leaves out inactive
				// trees.
				foreach (var o in Engine.objects.Where(o => o.transform.parent == null)) Show(o.transform, "");
				break;
			default:
				Console.WriteLine("commands: wait S, call OBJECT METHOD [ARG], enter|stay|exit OBJECT OTHER, slide OBJECT VALUE, key KEY, show");
				break;
		}
	}

	static GameObject Find(string name)
	{
		var found = GameObject.Find(name);
		if (found == null) Console.WriteLine("no active object " + name);
		return found;
	}

	static void Show(Transform t, string indent)
	{
		// An inactive object hides its whole subtree, even children whose own activeSelf is true.
		if (!t.gameObject.activeSelf) return;
		var text = t.GetComponent<Text>();
		var button = t.GetComponent<Button>();
		var camera = t.GetComponent<Camera>();
		// Each object prints one line, indented two spaces per level, for example Play [enabled].
		// A camera adds the description of its last rendered frame, which stays null until Step
		// renders the camera while it is active.
		Console.WriteLine(indent + t.gameObject.name
			+ (text != null ? " \"" + text.text + "\"" : "")
			+ (button != null ? (button.interactable ? " [enabled]" : " [locked]") : "")
			+ (camera?.frame != null ? " shows " + camera.frame : ""));
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
	}

	/// <summary>
	/// Objects built inside a scene builder get no Awake or OnEnable from SetActive or
	/// AddComponent, because Engine holds messages while building. Load then wakes the active
	/// trees, and hidden ones wake when first shown.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Make(name, parent, active).AddComponent<T>();

	static Text Label(string name, GameObject parent, string text, bool active = true)
	{
		var label = Add<Text>(name, parent, active);
		label.text = text;
		return label;
	}

	/// <summary>
	/// This makes four textures named name1 to name4, for example ground1 to ground4.
	/// </summary>
	static Texture2D[] Textures(string name) => Enumerable.Range(1, 4).Select(i => new Texture2D { name = name + i }).ToArray();

	static Terrain MakeTerrain(string name)
	{
		// The fresh data has null splatPrototypes until a script assigns them.
		var terrain = Add<Terrain>(name);
		terrain.terrainData = new TerrainData();
		return terrain;
	}

	/// <summary>Scene 1: MainMenu's children in the order its summary gives, the sound icons, the live
	/// menu, the menu terrain and the colour sliders.</summary>
	static void Menu()
	{
		// Menu carries the AudioSource and MainMenu, and commands such as "call Menu MenuSelection
		// play" are sent to this object.
		var go = Make("Menu");
		go.AddComponent<AudioSource>();
		var menu = go.AddComponent<MainMenu>();
		Make("LoadingScreen", go, false).AddComponent<Loading2>();
		var main = Make("MainPanel", go);
		// These buttons have no click handlers; a press is played by calling MainMenu's method
		// through the call command.
		foreach (var name in new[] { "Play", "Setting", "RateUs", "More" }) Add<Button>(name, main);
		menu.SoundOn = Add<Button>("SoundOn", main).gameObject;
		menu.SoundOff = Add<Button>("SoundOff", main, false).gameObject;
		var levelPanel = Make("LevelPanel", go, false);
		// LevelLockImages unlocks up to four buttons after level 1: a finished world stores 5, so
		// the fifth slot is there but stays hidden, as this game has four levels a world.
		var levels = Enumerable.Range(1, 5).Select(i => Add<Button>("Level" + i, levelPanel, i < 5)).ToArray();
		// Only Level1 starts unlocked.
		foreach (var level in levels.Skip(1)) level.interactable = false;
		// LevelLockImages gets Level2 to Level5, so its first entry is Level2.
		levelPanel.AddComponent<LevelLockImages>().levels = levels.Skip(1).Select(b => b.gameObject).ToArray();
		Add<Button>("BackFromLevel", levelPanel);
		var modePanel = Make("ModePanel", go, false);
		foreach (var world in new[] { "Mountain", "Desert" })
		{
			var locked = Add<Button>(world, modePanel);
			// Mountain and Desert start locked, each with a Lock child, while Sea and Stadiam are
			// left open.
			locked.interactable = false;
			Make("Lock", locked.gameObject);
		}
		foreach (var name in new[] { "Sea", "Stadiam", "BackFromMode" }) Add<Button>(name, modePanel);
		// Spare keeps its place among Menu's children and carries no component.
		Make("Spare", go, false);
		var settings = Make("SettingsPanel", go, false);
		foreach (var name in new[] { "Steer", "Tilt", "Touch", "Yes", "No" }) Add<Button>(name, settings);
		// LiveMenu is a hidden root outside Menu's tree.
		menu.LiveMenu = Make("LiveMenu", null, false);

		var terrain = MakeTerrain("MenuTerrain");
		var changer = terrain.gameObject.AddComponent<TextureChangerMainMenu>();
		changer.trn = terrain;
		// The menu terrain gets only one set of four ground textures.
		changer.SnowTex = Textures("ground");

		var picker = Make("ColorPicker").AddComponent<ColorPickerBySliders>();
		// The sliders are children of ColorPicker, and the slide command reaches them by name, for
		// example "slide RedSlider 0.5".
		picker.redSlider = Add<Slider>("RedSlider", picker.gameObject);
		picker.greenSlider = Add<Slider>("GreenSlider", picker.gameObject);
		picker.blueSlider = Add<Slider>("BlueSlider", picker.gameObject);
	}

	/// <summary>Scene 2: every other script, on the objects that they name.</summary>
	static void Level()
	{
		var gamePlayObject = Make("GamePlay");
		gamePlayObject.AddComponent<AudioSource>();
		gamePlayObject.AddComponent<RCC_ResetScene>();
		var gamePlay = gamePlayObject.AddComponent<GamePlay>();
		gamePlay.pausePanel = Make("PausePanel", null, false);
		// The pause panel is built hidden, so its scripts wake only when the panel is first shown.
		gamePlay.pausePanel.AddComponent<BannerAds>();
		gamePlay.pausePanel.AddComponent<SoundController>();
		gamePlay.ReviewPanel = Make("ReviewPanel", null, false);
		gamePlay.levelComplete = Make("LevelComplete", null, false);
		gamePlay.levelComplete.AddComponent<LevelLock>();
		gamePlay.levelComplete.AddComponent<LevelCompleteAds>();
		var levelFail = Make("LevelFailed", null, false);
		levelFail.AddComponent<LevelFailADs>();

		// Rivals start hidden with their AI off; all four worlds share the two sets.
		GameObject Rival(string name)
		{
			var rival = Make(name, null, false);
			// The Collider lets a trigger command name a shown rival as the other party, for
			// example "enter Player FormulaRival0".
			rival.AddComponent<Collider>();
			rival.AddComponent<RCC_AICarController>().enabled = false;
			rival.AddComponent<AI>();
			return rival;
		}
		var formulaRivals = Enumerable.Range(0, 4).Select(i => Rival("FormulaRival" + i)).ToArray();
		var carRivals = Enumerable.Range(0, 4).Select(i => Rival("CarRival" + i)).ToArray();
		var making = Make("LevelsMaking").AddComponent<LevelsMaking>();
		// Every level field gets the same array, so each level sees the same four objects.
		making.L1_FarmulaCars = making.L2_FarmulaCars = making.L3_FarmulaCars = making.L4_FarmulaCars = formulaRivals;
		making.L1_Cars = making.L2_Cars = making.L3_Cars = making.L4_Cars = carRivals;
		// The materials are named so that show can print, for example, "sky: snowSky" once a
		// script puts one in RenderSettings.skybox.
		making.blueSky = new Material { name = "blueSky" };
		making.snowSky = new Material { name = "snowSky" };
		making.desertSky = new Material { name = "desertSky" };
		making.tree1 = new Material { name = "tree1" };
		making.tree2 = new Material { name = "tree2" };
		making.tree1Green = new Texture2D { name = "tree1Green" };
		making.tree1Snow = new Texture2D { name = "tree1Snow" };
		making.tree2Green = new Texture2D { name = "tree2Green" };
		making.tree2Snow = new Texture2D { name = "tree2Snow" };

		// This makes Camera1 to Camera5 with only Camera1 active, so cameras[0] is Camera1 and it
		// alone renders at first.
		var cameras = Enumerable.Range(1, 5).Select(i => Make("Camera" + i, null, i == 1)).ToArray();
		foreach (var camera in cameras) camera.AddComponent<Camera>();
		var rccCamera = cameras[0].AddComponent<RCC_Camera>();
		// Camera2 to Camera4 get one image effect each and Camera5 gets none; show prints the
		// effect chain of an active camera's last frame.
		cameras[1].AddComponent<SepiaToneEffect>();
		cameras[2].AddComponent<TwirlEffect>();
		cameras[3].AddComponent<VortexEffect>();
		Make("CamChange").AddComponent<CamChange>().cams = cameras;

		// The player's three cars sit under one body that takes the trigger contacts.
		var player = Make("Player");
		// The Player's own Collider lets another object's handler receive Player as the other
		// party.
		player.AddComponent<Collider>();
		var selection = Make("CarSelection").AddComponent<CarSelection>();
		// The three cars start as active children of Player.
		selection.farmula = Make("Formula", player);
		selection.car1 = Make("Car1", player);
		selection.car2 = Make("Car2", player);
		selection.myCam = rccCamera;
		player.AddComponent<WaterSplash>().myPart = Make("Splash", player, false);

		var controls = Make("Controls");
		var control = controls.AddComponent<ControlMain>();
		control.SteerBtn = Make("SteerButton", controls);
		// Only SteerButton starts shown.
		control.touchBtn = Make("TouchButton", controls, false);
		control.tiltBtn = Make("TiltButton", controls, false);

		var playerScript = player.AddComponent<PlayerScript>();
		// PlayerScript gets the rivals' AI controllers rather than the objects, and those
		// controllers start disabled.
		playerScript.farmula = formulaRivals.Select(r => r.GetComponent<RCC_AICarController>()).ToArray();
		playerScript.cars = carRivals.Select(r => r.GetComponent<RCC_AICarController>()).ToArray();
		// Three RCC_UIController objects go under Controls, in the order Brake, Gas, Handbrake.
		playerScript.btns = new[] { "Brake", "Gas", "Handbrake" }.Select(name => Add<RCC_UIController>(name, controls)).ToArray();
		// FinishLine is built hidden. Find sees only active objects, so "enter Player FinishLine"
		// reaches nothing until something shows it.
		playerScript.finishLine = Make("FinishLine", null, false, "finish");
		playerScript.finishLine.AddComponent<Collider>();
		playerScript.levelComplete = gamePlay.levelComplete;
		playerScript.levelFail = levelFail;
		playerScript.ReviewPanel = gamePlay.ReviewPanel;
		playerScript.myCam = rccCamera;
		// Checkpoint, FailZone and Water are active from the start, each with a Collider and its
		// own tag.
		var checkpoint = Make("Checkpoint", null, true, "checkpoint");
		checkpoint.AddComponent<Collider>();
		checkpoint.AddComponent<RotateCheckpoint>().rotateY = true;
		Make("FailZone", null, true, "fail").AddComponent<Collider>();
		Make("Water", null, true, "water").AddComponent<Collider>();

		var spawns = Make("Spawns").AddComponent<PlayerSpawnsPoint>();
		spawns.Player = player;
		spawns.cam = cameras[0];
		spawns.spawnPoints = Enumerable.Range(1, 4).Select(i =>
		{
			var point = Make("Spawn" + i, spawns.gameObject);
			// The spawn points lie 100 apart along z, from Spawn1 at z 100 up to Spawn4 at z 400.
			point.transform.position = new Vector3(0, 0, 100 * i);
			return point;
		}).ToArray();

		var countdown = Make("Countdown");
		var starting = countdown.AddComponent<Starting>();
		// The countdown labels start hidden, with the texts 3, 2, 1 and Go.
		starting._3 = Label("Three", countdown, "3", false).gameObject;
		starting._2 = Label("Two", countdown, "2", false).gameObject;
		starting._1 = Label("One", countdown, "1", false).gameObject;
		starting._Go = Label("Go", countdown, "Go", false).gameObject;
		starting.goSound = Make("GoSound", null, false);
		starting.gameSound = Make("GameSound", null, false);

		var timer = Make("Timer").AddComponent<TimerTest>();
		timer.levelTime = Label("LevelTime", timer.gameObject, "0");
		timer.LevelFailPanel = levelFail;
		// Reason sits under LevelFailed, so it shows only with that panel.
		timer.reason = Label("Reason", levelFail, "");

		var environment = Make("Environment").AddComponent<LevelSeletion>();
		// All five environments start hidden under Environment.
		environment.SeaEnviron = Make("SeaEnviron", environment.gameObject, false);
		environment.MountainEnviron = Make("MountainEnviron", environment.gameObject, false);
		environment.DesertEnviron = Make("DesertEnviron", environment.gameObject, false);
		environment.StadiamEnviron = Make("StadiamEnviron", environment.gameObject, false);
		environment.SharedEnviron = Make("SharedEnviron", environment.gameObject, false);

		var terrain = MakeTerrain("Terrain");
		var changer = terrain.gameObject.AddComponent<TextureChanger>();
		changer.trn = terrain;
		// The level terrain gets two sets: ground1 to ground4 and snow1 to snow4.
		changer.SnowTex = Textures("ground");
		changer.SnowTex2 = Textures("snow");

		var story = Make("StoryPanel");
		var writer = story.AddComponent<WriteText>();
		// StoryPanel is active at the start and serves as its own TextPanel, and the label under
		// it starts empty.
		writer.TextPanel = story;
		writer.textArea = Label("StoryText", story, "");
		writer.strings = new[] { "Beat the rivals to the finish line!" };
		writer.mysound = Make("Music", null, false);
		writer.typeWriterSoud = Make("TypewriterSound", null, false);
	}
}
