using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Console output is captured here so sound lines can be asserted.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance per test, so this runs before each; objects and timed calls are
	/// cleared by Scenes.Load instead.
	/// </summary>
	public GameTests () {
		PlayerPrefs.DeleteAll();
		GameManager.Paused = false;
		Time.time = 0;
		// Tilt steering reads this, and one test sets it.
		Input.acceleration = new Vector3();
		Console.SetOut(log);
	}

	static GameManager GM { get { return Scenes.Find<GameManager>("GameManager"); } }
	static GameTimer GT { get { return Scenes.Find<GameTimer>("GameTimer"); } }
	static InputOptions IO { get { return Scenes.Find<InputOptions>("InputOptions"); } }
	static GameObject Body { get { return GM.GetActiveCar().transform.FindChild("Car").gameObject; } }

	/// <summary>
	/// GamePlayed 2 skips the help panel, and four one-second frames run the whole countdown, so
	/// the race is live on return.
	/// </summary>
	static void StartRace () {
		PlayerPrefs.SetInt("GamePlayed", 2);
		Scenes.Load("Race");
		IO.InputOption_buttons();
		Scenes.Frames(4, 1);
	}

	[Fact]
	public void MainMenuShowsUnlockedLevelsAndLoadsTheStore () {
		PlayerPrefs.SetString("ProVersion", "OFF");
		PlayerPrefs.SetInt("MaxLevels", 2);
		Scenes.Load("MainMenu");
		MenuManager menu = Scenes.Find<MenuManager>("MenuManager");
		Assert.True(Scenes.Find("Moregame").activeSelf);
		Assert.Equal("Collected", PlayerPrefs.GetString("InCollection1", ""));
		// MaxLevels 2 unlocks the first three buttons, and unlocked ones turn white.
		Assert.Equal(new[] { true, true, true, false, false, false }, menu.LevelsBtns.Select(b => b.enabled));
		Assert.Equal(Color.white, menu.LevelsBtns[2].transform.FindChild("Texture").GetComponent<UITexture>().color);
		menu.OpenLevels();
		Assert.True(menu.Levels.activeSelf && !menu.MainMenu.activeSelf);
		// Level6 stores the zero-based 5 and shows Loading... before the Store loads on the next
		// frame.
		menu.Level6();
		Assert.Equal(5, PlayerPrefs.GetInt("Level", 0));
		Assert.Equal("Loading...", menu.L.text);
		Scenes.Frames(1, 1);
		Assert.Equal("Store", Application.loadedLevelName);
	}

	[Fact]
	public void MoregameStaysHiddenUnlessProVersionIsOff () {
		PlayerPrefs.SetString("ProVersion", "ON");
		Scenes.Load("MainMenu");
		Assert.False(Scenes.Find("Moregame").activeSelf);
	}

	[Fact]
	public void ShowroomColourWrapsBothWaysAndTheRaceCarWearsIt () {
		PlayerPrefs.SetInt("MyColour", 2);
		Scenes.Load("Store");
		ShowRoomDisplay car = Scenes.Find<ShowRoomDisplay>("Car");
		// A stored colour of 2 is expected to be reset to 0 when the Store loads.
		Assert.Equal(0, PlayerPrefs.GetInt("MyColour", -1));
		// PrevColour from 0 wraps to 3, Yellow; NextColour from 3 wraps to 0, Red; the last
		// PrevColour leaves 3 for the race.
		car.PrevColour();
		Assert.Equal(3, PlayerPrefs.GetInt("MyColour", -1));
		Assert.Equal("Yellow", car.renderer.material.mainTexture.name);
		car.NextColour();
		Assert.Equal("Red", car.renderer.material.mainTexture.name);
		car.PrevColour();
		Scenes.Load("Race");
		Assert.Equal("Yellow", Body.GetComponent<Renderer>().material.mainTexture.name);
		Assert.NotNull(Scenes.Find("Enemy1").transform.FindChild("Car").GetComponent<Renderer>().material.mainTexture);
	}

	[Fact]
	public void RaceSetUpShowsTheSelectedCarFrozenAtItsLevel () {
		PlayerPrefs.SetString("SelectedCar", "2");
		PlayerPrefs.SetInt("Level", 5);
		Scenes.Load("Race");
		// SelectedCar 2 picks Car2; Level 5 picks the sixth entry of the position and rotation
		// tables Scenes.Race fills.
		Assert.Equal("Car2", GM.GetActiveCar().name);
		Assert.False(Scenes.Find("Car1").activeSelf);
		Assert.True(Body.GetComponent<Rigidbody>().isKinematic);
		Assert.All(GM.HudElements, b => Assert.False(b.GetComponent<UIButton>().enabled));
		Assert.Equal(new Vector3(500, 1, 0), GM.GetActiveCar().transform.position);
		Assert.Equal(150, GM.GetActiveCar().transform.eulerAngles.y);
		Assert.False(GM.NextLevelBtn.activeSelf);
		Assert.True(GT.Levels[5].activeSelf);
	}

	[Fact]
	public void ControlsChoiceIsSavedAppliedOnTheNextRaceAndResumesMidRace () {
		Scenes.Load("Race");
		// With no saved choice the controls panel shows at load.
		Assert.True(IO.Controls.activeSelf);
		IO.SL.value = 0.5f;
		IO.ChangeIntensity();
		IO.InputOption_Tilt();
		Assert.Equal(1, PlayerPrefs.GetInt("INPUT", 0));
		Assert.True(IO.HUD.activeSelf && !IO.Controls.activeSelf);
		Assert.All(IO.Navigators, n => Assert.False(n.activeSelf));
		// The restarted race keeps the saved tilt choice and intensity, so it skips the panel and
		// keeps the arrows hidden.
		GM.Restart();
		Scenes.Frames(1, 1);
		Assert.False(IO.Controls.activeSelf);
		Assert.Equal(0.5f, IO.SL.value);
		Assert.All(IO.Navigators, n => Assert.False(n.activeSelf));
		Assert.Equal(2, PlayerPrefs.GetInt("GamePlayed", 0));
		// Reopening the options mid-race pauses; choosing buttons resumes, shows the arrows and
		// leaves GamePlayed at 2.
		IO.OpenControlOptions();
		Assert.True(GameManager.Paused);
		IO.InputOption_buttons();
		Assert.False(GameManager.Paused);
		Assert.All(IO.Navigators, n => Assert.True(n.activeSelf));
		Assert.Equal(2, PlayerPrefs.GetInt("GamePlayed", 0));
	}

	[Fact]
	public void ChallengesAreStoredAndTheEnemyChallengeBringsEnemies () {
		Scenes.Load("Race");
		// The enemy challenge stores Challenge 0 and an 80 s slot; ToughTime stores 1 and 50 s.
		IO.Challenges_Enemy();
		Assert.Equal(0, PlayerPrefs.GetInt("Challenge", -1));
		Assert.Equal(80, PlayerPrefs.GetFloat("SlotTime", 0));
		Assert.True(IO.Controls.activeSelf && IO.Energy.activeSelf && IO.Map.activeSelf && !IO.Challenges.activeSelf);
		Assert.True(Scenes.Find("Enemy1").activeSelf && Scenes.Find("Enemy2").activeSelf);
		IO.Challenges_ToughTime();
		Assert.Equal(1, PlayerPrefs.GetInt("Challenge", -1));
		Assert.Equal(50, PlayerPrefs.GetFloat("SlotTime", 0));
	}

	[Fact]
	public void ChallengeButtonsSlideAndTheEndArrowsHide () {
		Scenes.Load("Race");
		// Two NextCh calls leave x at -890, -890, 0 and hide the next arrow; two PrevCh calls give
		// 0, 890, 890 and hide the previous arrow.
		IO.NextCh();
		IO.NextCh();
		Assert.Equal(new float[] { -890, -890, 0 }, IO.ChallengesBtns.Select(b => b.transform.localPosition.x));
		Assert.False(IO.NextBtn.activeSelf);
		IO.PrevCh();
		IO.PrevCh();
		Assert.Equal(new float[] { 0, 890, 890 }, IO.ChallengesBtns.Select(b => b.transform.localPosition.x));
		Assert.True(IO.NextBtn.activeSelf && !IO.PrevBtn.activeSelf);
	}

	[Fact]
	public void FirstGamesWaitOnTheHelpPanelThenCountDown () {
		Scenes.Load("Race");
		IO.InputOption_buttons();
		Assert.True(GM.HelpPanel.gameObject.activeSelf);
		// While the help panel is up, five seconds pass with the game still paused.
		Scenes.Frames(5, 1);
		Assert.True(GameManager.Paused);
		GM.CloseHElpPanel();
		GT.GotIt();
		Scenes.Frames(1, 1);
		Assert.Equal("3", GT.CountDownLabel.text);
		Scenes.Frames(3, 1);
		Assert.Equal("", GT.CountDownLabel.text);
		// Splitting on newlines and trimming drops the carriage return Console adds on Windows.
		Assert.Equal("Sound: Three,Sound: Two,Sound: One,Sound: Go", string.Join(",", log.ToString().Split('\n').Where(l => l.StartsWith("Sound")).Select(l => l.Trim())));
		Assert.False(GameManager.Paused || Body.GetComponent<Rigidbody>().isKinematic || GM.HelpPanel.gameObject.activeSelf);
		Assert.All(GM.HudElements, b => Assert.True(b.GetComponent<UIButton>().enabled));
	}

	[Fact]
	public void FromTheThirdGameTheCountdownStartsAtOnce () {
		StartRace();
		Assert.False(GM.HelpPanel.gameObject.activeSelf);
		Assert.False(GameManager.Paused);
	}

	[Fact]
	public void ButtonPressesReachTheCarAndTiltReplacesSteering () {
		StartRace();
		CarController car = Body.GetComponent<CarController>();
		// Race held with Left gives steer -1 and accel 1; then Break with Left released gives 0
		// and -1, even with Race still held.
		Scenes.Find("Race").SendMessage("OnPress", true);
		Scenes.Find("Left").SendMessage("OnPress", true);
		Scenes.Frames(1, 1);
		Assert.Equal((-1f, 1f), (car.SteerInput, car.AccelInput));
		Scenes.Find("Left").SendMessage("OnPress", false);
		Scenes.Find("Break").SendMessage("OnPress", true);
		Scenes.Frames(1, 1);
		Assert.Equal((0f, -1f), (car.SteerInput, car.AccelInput));
		// In tilt mode steering is acceleration x times Intensity, 0.8 × 0.5 = 0.4, and the held
		// Right button is ignored.
		PlayerPrefs.SetInt("INPUT", 1);
		PlayerPrefs.SetFloat("Intensity", 0.5f);
		Input.acceleration = new Vector3(0.8f, 0, 0);
		Scenes.Find("Right").SendMessage("OnPress", true);
		Scenes.Frames(1, 1);
		Assert.Equal(0.4f, car.SteerInput);
	}

	[Fact]
	public void CheckpointWindowRunsOutAfterAHundredSeconds () {
		StartRace();
		// The energy bar counts down from 100 with the seconds left, 100 - 40 = 60, and the loss
		// comes once 100 s pass without a checkpoint.
		Scenes.Frames(40, 1);
		Assert.False(GM.LoseGame.gameObject.activeSelf);
		Assert.Equal(60, GT.EB.valueCurrent);
		Assert.Equal("00:00:40", GT.CurrentTimeLabel.text);
		Scenes.Frames(60, 1);
		Assert.True(GM.LoseGame.gameObject.activeSelf);
		Assert.Equal("You Did Not reach next checkpoint within Time limit", GT.FinalL.text);
	}

	[Fact]
	public void CheckpointsPayForTimeLeftAndTheLastOneWins () {
		PlayerPrefs.SetInt("Level", 1);
		PlayerPrefs.SetInt("MaxLevels", 1);
		// A saved best time of 10 s beats this run's 30 s, so TimerBestWin keeps 00:00:10.
		PlayerPrefs.SetFloat("BestTime", 10);
		StartRace();
		for (int i = 0; i < 3; i++) {
			Scenes.Frames(10, 1);
			GT.INCTimer();
		}
		Assert.Equal("5400", GT.ScoreLabel.text);
		Assert.Equal(5400, PlayerPrefs.GetFloat("TotalCash", 0));
		Assert.Equal(new[] { "5400", "5400", "00:00:30", "00:00:10" }, new[] { GT.ScoreWin.text, GT.ScoreBestWin.text, GT.TimerWin.text, GT.TimerBestWin.text });
		Assert.True(GM.Wingame.gameObject.activeSelf && GM.Rate.activeSelf && GM.NextLevelBtn.activeSelf && GameManager.Paused);
		// Winning level 1 with MaxLevels 1 raises it to 2; NextLevel then shows level 2 after one
		// frame.
		Assert.Equal(2, PlayerPrefs.GetInt("MaxLevels", 0));
		GM.NextLevel();
		Scenes.Frames(1, 1);
		Assert.True(GT.Levels[2].activeSelf);
	}

	[Fact]
	public void OnlyThePlayerWinsAtACheckpointAndAReplayUnlocksNothing () {
		PlayerPrefs.SetInt("MaxLevels", 3);
		StartRace();
		CheckPoints checkPoint = Scenes.Find<CheckPoints>("CheckPoint");
		// An enemy collider at the checkpoint is ignored; the player's body wins and hides the
		// checkpoint, while MaxLevels 3 is left as it was.
		checkPoint.gameObject.SendMessage("OnTriggerEnter", Scenes.Find("Enemy1").GetComponentsInChildren<Collider>()[0]);
		Assert.False(GM.Wingame.gameObject.activeSelf);
		checkPoint.gameObject.SendMessage("OnTriggerEnter", Body.GetComponent<Collider>());
		Assert.True(GM.Wingame.gameObject.activeSelf);
		Assert.False(checkPoint.gameObject.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("MaxLevels", 0));
	}

	[Fact]
	public void FallingAndBlastsLoseTheRace () {
		StartRace();
		GM.BlastTheCar();
		Assert.True(GM.BlastParticles.activeSelf);
		// The blast ends the game only after three seconds, with the car frozen and the lose sound
		// played.
		Scenes.Frames(2, 1);
		Assert.False(GM.LoseGame.gameObject.activeSelf);
		Scenes.Frames(1, 1);
		Assert.True(GM.LoseGame.gameObject.activeSelf && Body.GetComponent<Rigidbody>().isKinematic);
		Assert.Contains("Sound: GameLose", log.ToString());
		// A second StartRace rebuilds the scene; a downward speed of 11 is enough for one frame to
		// count as a fall.
		StartRace();
		Body.GetComponent<Rigidbody>().velocity = new Vector3(0, -11, 0);
		Scenes.Frames(1, 1);
		Assert.Equal("You Fell", GT.FinalL.text);
		Assert.True(GM.LoseGame.gameObject.activeSelf);
	}

	[Fact]
	public void TheLoseSoundNeedsMusicOn () {
		// Music 0 silences the lose sound.
		PlayerPrefs.SetInt("Music", 0);
		StartRace();
		GM.Endgame();
		Assert.DoesNotContain("Sound: GameLose", log.ToString());
	}

	[Fact]
	public void PauseMenuPausesResumesRestartsAndLeaves () {
		StartRace();
		GM.PauseGame();
		Assert.True(GameManager.Paused && GM.pause.gameObject.activeSelf && Body.GetComponent<Rigidbody>().isKinematic);
		// While paused the checkpoint timer stays at 100 through five seconds.
		Scenes.Frames(5, 1);
		Assert.Equal(100, GT.timer);
		GM.ResumeGame();
		Assert.False(GameManager.Paused || GM.pause.gameObject.activeSelf || Body.GetComponent<Rigidbody>().isKinematic);
		GameManager before = GM;
		GM.Restart();
		Scenes.Frames(1, 1);
		// Restart reloads the scene, so every script instance is new.
		Assert.NotSame(before, GM);
		GM.MainMenu();
		Scenes.Frames(1, 1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(GameManager.Paused);
	}

	[Fact]
	public void APickupScoresFiftyOnceAndOnlyForTheCar () {
		StartRace();
		GameObject coin = Scenes.Find("Coin");
		// The coin's own collider scores nothing, and a second touch by the car adds nothing past
		// 50.
		coin.SendMessage("OnTriggerEnter", Scenes.Find("Coin").GetComponent<Collider>());
		Assert.Equal("", GM.MainScore.text);
		coin.SendMessage("OnTriggerEnter", Body.GetComponent<Collider>());
		coin.SendMessage("OnTriggerEnter", Body.GetComponent<Collider>());
		Assert.Equal("50", GM.MainScore.text);
	}

	[Fact]
	public void OnlyThePlayerSetsOffAnExplosive () {
		StartRace();
		GameObject barrel = Scenes.Find("Barrel");
		Rigidbody lid = Scenes.Find<Rigidbody>("Lid");
		barrel.SendMessage("OnCollisionEnter", new Collision { gameObject = Scenes.Find("Enemy1") });
		Assert.True(lid.isKinematic);
		// Only the player's body frees the lid: it is unparented and thrown at (10, 10, 0), fire
		// spawns at the barrel, and the barrel is gone after a frame.
		barrel.SendMessage("OnCollisionEnter", new Collision { gameObject = Body });
		Assert.False(lid.isKinematic);
		Assert.Null(lid.transform.parent);
		Assert.Equal(new Vector3(10, 10, 0), lid.velocity);
		Assert.Equal(new Vector3(50, 0, 10), Scenes.Find("Fire(Clone)").transform.position);
		Scenes.Frames(1, 1);
		Assert.Null(Scenes.Find("Barrel"));
	}

	[Fact]
	public void TheArrowFollowsTheCarAndPointsAtItsTarget () {
		StartRace();
		Transform car = GM.GetActiveCar().transform;
		car.position = new Vector3(-50, 1, 50);
		// The arrow's holder follows the car two units higher; while paused it stays put.
		Scenes.Frames(1, 1);
		Transform arrow = Scenes.Find("Arrow").transform;
		Assert.Equal(new Vector3(-50, 3, 50), arrow.parent.localPosition);
		Assert.Equal(270, arrow.localEulerAngles.x);
		Assert.Equal(150, arrow.localEulerAngles.y, 3);
		GM.PauseGame();
		car.position = new Vector3(0, 1, 0);
		Scenes.Frames(1, 1);
		Assert.Equal(new Vector3(-50, 3, 50), arrow.parent.localPosition);
	}

	[Fact]
	public void NotificationShowsForASecondAndRefreshUprightsTheCar () {
		StartRace();
		Notification notification = Scenes.Find<Notification>("Notification");
		notification.MyText("Checkpoint");
		Assert.True(notification.gameObject.activeSelf);
		Assert.Equal("Checkpoint", notification.MyLabel.text);
		// The notification hides after one second; Refresh zeroes the body's local rotation.
		Scenes.Frames(1, 1);
		Assert.False(notification.gameObject.activeSelf);
		Body.transform.localEulerAngles = new Vector3(0, 90, 180);
		GM.Refresh();
		Assert.Equal(new Vector3(), Body.transform.localEulerAngles);
	}
}
