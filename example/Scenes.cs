// Plays the Unity host's part: builds each scene's objects and wires their fields as the scene files
// would, calls Awake then Start, runs frames and follows Application.LoadLevel to the next scene.
using System;
using System.Linq;
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;

/// <summary>
/// Every scene is rebuilt from scratch in code; objects are found by name, so the names here are
/// what the scripts and tests look up.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Index order is the colour number: MyColour 0 shows Red and 3 shows Yellow.
	/// </summary>
	static readonly string[] Colours = { "Red", "Blue", "Green", "Yellow" };

	public static void Load (string level) {
		// Load wipes the objects and pending timed calls but leaves PlayerPrefs, Time.time and
		// other statics, which is how state passes between scenes.
		GameObject.all.Clear();
		Time.calls.Clear();
		Application.levelToLoad = null;
		// This order gives LoadLevel(int) its indices: 0 MainMenu, 1 Store, 2 Race.
		Application.levels = new[] { "MainMenu", "Store", "Race" };
		Application.loadedLevel = Array.IndexOf(Application.levels, level);
		Application.loadedLevelName = level;
		if (level == "MainMenu")
			MainMenu();
		else if (level == "Store")
			Car("ShowroomCar", null, true);
		else
			Race();
		// Awake reaches every object before Start reaches any, and both go to inactive objects
		// too, unlike Unity, so scripts on hidden panels are set up at load.
		Send("Awake", false);
		Send("Start", false);
	}

	/// <summary>
	/// Each frame runs FixedUpdate and Update on objects active in the hierarchy, then due Invoke
	/// calls, then any pending level load; frames left in count run in the new scene.
	/// </summary>
	public static void Frames (int count, float seconds) {
		for (int i = 0; i < count; i++) {
			Time.Advance(seconds);
			Send("FixedUpdate", true);
			Send("Update", true);
			Time.RunDue();
			if (Application.levelToLoad != null)
				Load(Application.levelToLoad);
		}
	}

	/// <summary>
	/// Unlike GameObject.Find this also returns inactive objects; it gives the first match by name
	/// or null, on which Find&lt;T&gt; throws.
	/// </summary>
	public static GameObject Find (string name) {
		return GameObject.all.Find(g => g.name == name);
	}

	public static T Find<T> (string name) where T : Component {
		return Find(name).GetComponent<T>();
	}

	static void Send (string message, bool activeOnly) {
		// A snapshot, since a handler may create objects or, through a load, clear the list
		// mid-loop.
		foreach (GameObject go in GameObject.all.ToArray())
			if (!activeOnly || go.activeInHierarchy)
				go.SendMessage(message);
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new() {
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Builds a wrapper named name holding a child body called Car, which gets the renderer and
	/// colour script and is returned; only the wrapper takes the active flag.
	/// </summary>
	static GameObject Car (string name, GameObject parent, bool active) {
		GameObject body = Make("Car", Make(name, parent, active));
		body.AddComponent<Renderer>();
		body.AddComponent<ShowRoomDisplay>().MyTexts = Colours.Select(c => new Texture2D { name = c }).ToArray();
		return body;
	}

	static Sounds Sounds (string name) {
		Sounds sounds = Add<Sounds>(name);
		// The AudioSource and named clips let played sounds show up as "Sound: name" lines that
		// tests match.
		sounds.gameObject.AddComponent<AudioSource>();
		sounds.GameLose = new AudioClip { name = "GameLose" };
		sounds.Three = new AudioClip { name = "Three" };
		sounds.Two = new AudioClip { name = "Two" };
		sounds.One = new AudioClip { name = "One" };
		sounds.Go = new AudioClip { name = "Go" };
		return sounds;
	}

	static void MainMenu () {
		Main main = Add<Main>("Main");
		main.Adds = Make("Adds");
		main.Moregame = Make("Moregame", null, false);
		MenuManager menu = Add<MenuManager>("MenuManager");
		menu.L = Add<UILabel>("LoadingLabel");
		menu.MainMenu = Make("MainMenuPanel");
		menu.Levels = Make("LevelsPanel", null, false);
		// Six buttons, Level1 to Level6, under the hidden levels panel; only the first starts
		// enabled and all start grey.
		menu.LevelsBtns = Enumerable.Range(1, 6).Select(i => Add<UIButton>("Level" + i, menu.Levels)).ToArray();
		foreach (UIButton button in menu.LevelsBtns) {
			button.enabled = button == menu.LevelsBtns[0];
			Add<UITexture>("Texture", button.gameObject).color = new Color(0.5f, 0.5f, 0.5f, 1);
		}
	}

	static void Race () {
		GameManager gm = Add<GameManager>("GameManager");
		GameTimer gt = Add<GameTimer>("GameTimer");
		// Camera.main finds its camera by this tag.
		Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
		gm.S = Sounds("Sounds");
		gt.S = Sounds("CountDown");
		gm.pause = Add<UIPanel>("Pause", null, false);
		gm.LoseGame = Add<UIPanel>("LoseGame", null, false);
		gm.Wingame = Add<UIPanel>("WinGame", null, false);
		gm.HelpPanel = Add<UIPanel>("HelpPanel", null, false);
		gm.MainScore = Add<UILabel>("MainScore");
		gm.NextLevelBtn = Make("NextLevelBtn", gm.Wingame.gameObject);
		gm.BlastParticles = Make("BlastParticles", null, false);
		gm.Rate = Make("Rate", null, false);
		// Level i starts at x 100·i facing yaw 30·i, so level 5 gives (500, 1, 0) and 150.
		gm.LevelPositions = Enumerable.Range(0, 6).Select(i => new Vector3(100 * i, 1, 0)).ToArray();
		gm.LevelRotations = Enumerable.Range(0, 6).Select(i => new Vector3(0, 30 * i, 0)).ToArray();
		gm.CarsToDisplay = new[] { "Car1", "Car2" }.Select(name => {
			GameObject body = Car(name, null, false);
			body.tag = "Player";
			body.AddComponent<Rigidbody>();
			body.AddComponent<Collider>();
			body.AddComponent<CarController>();
			body.AddComponent<CarUserControl>();
			Falling falling = body.AddComponent<Falling>();
			falling.GM = gm;
			falling.GT = gt;
			// CarsToDisplay holds the inactive wrappers, not the bodies.
			return body.transform.parent.gameObject;
		}).ToArray();
		GameObject enemies = Make("Enemy");
		gm.TotalEnemies = 2;
		Car("Enemy1", enemies, false).AddComponent<Collider>();
		Car("Enemy2", enemies, false).AddComponent<Collider>();

		gt.GM = gm;
		gt.EB = Add<EnergyBar>("Energy", null, false);
		gt.ScoreLabel = Add<UILabel>("ScoreLabel");
		gt.CountDownLabel = Add<UILabel>("CountDownLabel");
		gt.CurrentTimeLabel = Add<UILabel>("CurrentTimeLabel");
		gt.FinalL = Add<UILabel>("FinalText", gm.LoseGame.gameObject);
		gt.ScoreWin = Add<UILabel>("ScoreWin", gm.Wingame.gameObject);
		gt.ScoreBestWin = Add<UILabel>("ScoreBestWin", gm.Wingame.gameObject);
		gt.TimerWin = Add<UILabel>("TimerWin", gm.Wingame.gameObject);
		gt.TimerBestWin = Add<UILabel>("TimerBestWin", gm.Wingame.gameObject);
		gt.Levels = Enumerable.Range(0, 6).Select(i => Make("Level" + i, null, false)).ToArray();
		gt.TotalCPs = 3;

		GameObject hud = Make("HUD", null, false);
		ParticleManagement pm = Add<ParticleManagement>("ParticleManagement");
		gm.HudElements = new[] { "Race", "Break", "Left", "Right", "PauseBtn" }.Select(name => Add<UIButton>(name, hud).gameObject).ToArray();
		// PauseBtn, the fifth element, gets no InputButtons.
		foreach (GameObject button in gm.HudElements.Take(4)) {
			InputButtons input = button.AddComponent<InputButtons>();
			input.GM = gm;
			input.PM = pm;
		}

		InputOptions io = Add<InputOptions>("InputOptions");
		io.GM = gm;
		io.GT = gt;
		io.HUD = hud;
		io.Energy = gt.EB.gameObject;
		io.SL = Add<UISlider>("IntensitySlider");
		io.Map = Make("Map", null, false);
		io.Controls = Make("Controls", null, false);
		io.Challenges = Make("Challenges");
		io.NextBtn = Make("NextCh", io.Challenges);
		io.PrevBtn = Make("PrevCh", io.Challenges, false);
		io.ChallengesBtns = new[] { "EnemyChallenge", "SoloChallenge", "ToughTimeChallenge" }.Select(name => Make(name, io.Challenges)).ToArray();
		// Challenge buttons sit 890 apart along x, starting at 0.
		for (int i = 0; i < io.ChallengesBtns.Length; i++)
			io.ChallengesBtns[i].transform.localPosition = new Vector3(890 * i, 0, 0);
		// Scenes.Find, since the HUD is inactive and GameObject.Find would give null.
		io.Navigators = new[] { Find("Left"), Find("Right") };

		Add<ScoreImplementation>("Coin").gameObject.AddComponent<Collider>();
		IExplode barrel = Add<IExplode>("Barrel");
		// The lid's world position is (51, 0, 10); on a blast its offset (1, 0, 0) plus up, times
		// Force 10, gives velocity (10, 10, 0).
		barrel.transform.position = new Vector3(50, 0, 10);
		barrel.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		GameObject lid = Make("Lid", barrel.gameObject);
		lid.transform.localPosition = new Vector3(1, 0, 0);
		lid.AddComponent<Rigidbody>().isKinematic = true;
		barrel.EE = Add<ExplodeAllObjects>("Explosions");
		barrel.Fire = Make("Fire", null, false);

		CheckPoints cp = Add<CheckPoints>("CheckPoint");
		cp.transform.position = new Vector3(0, 1, 50);
		cp.GM = gm;
		cp.GT = gt;
		// Two children named 0 and 1, the first active, the second not.
		Make("0", cp.gameObject);
		Make("1", cp.gameObject, false);
		DirectionArrow arrow = Add<DirectionArrow>("Arrow", Make("ArrowHolder"));
		arrow.AC = gm.CarsToDisplay[0];
		arrow.Rotate(cp.transform);

		Notification notification = Add<Notification>("Notification", null, false);
		notification.MyLabel = Add<UILabel>("NotificationLabel", notification.gameObject);
	}
}
