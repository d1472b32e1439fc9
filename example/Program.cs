// The start: plays one run through the game's three scenes as the Unity host would, and prints what
// the player sees.
using System;
using System.Linq;
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;

// PlayerPrefs lives in a static dictionary that Scenes.Load never clears, so progress set before
// the first scene stays through every scene below.
PlayerPrefs.SetInt("MaxLevels", 1);
Console.WriteLine("Saved progress from an earlier game: MaxLevels 1");

Scenes.Load("MainMenu");
MenuManager menu = Scenes.Find<MenuManager>("MenuManager");
// Scenes.Find is used because Moregame may be inactive, and GameObject.Find skips inactive
// objects.
Console.WriteLine("Main menu: Moregame shown " + Scenes.Find("Moregame").activeSelf + ", InCollection1 " + PlayerPrefs.GetString("InCollection1", ""));
menu.OpenLevels();
Console.WriteLine("Levels panel " + menu.Levels.activeSelf + ", main panel " + menu.MainMenu.activeSelf + ", level buttons enabled: " + string.Join(" ", menu.LevelsBtns.Select(b => b.enabled ? 1 : 0)));
menu.Level2();
Console.WriteLine("Level2: label \"" + menu.L.text + "\", Level " + PlayerPrefs.GetInt("Level", -1) + ", loading " + Application.levelToLoad);
// Level2 only records Application.levelToLoad; the Store is built at the end of this frame, when
// Scenes.Frames sees the pending name.
Scenes.Frames(1, 0.02f);

// The showroom body is the child named Car that Scenes.Car gives the ShowRoomDisplay.
ShowRoomDisplay showroom = Scenes.Find<ShowRoomDisplay>("Car");
Console.WriteLine("Store: MyColour " + PlayerPrefs.GetInt("MyColour", -1));
showroom.NextColour();
showroom.NextColour();
Console.WriteLine("Next colour twice: MyColour " + PlayerPrefs.GetInt("MyColour", -1) + ", texture " + showroom.renderer.material.mainTexture.name);
Console.WriteLine("The showroom's play button (not among the scripts) picks car 2 and loads Race");
// SelectedCar is stored as the string "2"; LoadLevel, like the call above, waits for the next
// frame to switch scenes.
PlayerPrefs.SetString("SelectedCar", "2");
Application.LoadLevel("Race");
Scenes.Frames(1, 0.02f);

GameManager gm = Scenes.Find<GameManager>("GameManager");
GameTimer gt = Scenes.Find<GameTimer>("GameTimer");
InputOptions io = Scenes.Find<InputOptions>("InputOptions");
GameObject car = gm.GetActiveCar();
// GetActiveCar gives the wrapper object; the rigidbody and renderer sit on its child named Car.
Console.WriteLine("Race: " + car.name + " at " + car.transform.position + ", kinematic " + car.transform.FindChild("Car").rigidbody.isKinematic + ", colour " + car.transform.FindChild("Car").renderer.material.mainTexture.name + ", Level1 shown " + gt.Levels[1].activeSelf);
io.NextCh();
Console.WriteLine("Next challenge: buttons at x " + string.Join(" ", io.ChallengesBtns.Select(b => b.transform.localPosition.x)) + ", Prev arrow " + io.PrevBtn.activeSelf);
io.Challenges_Enemy();
Console.WriteLine("Enemy challenge: Controls " + io.Controls.activeSelf + ", Energy " + io.Energy.activeSelf + ", Map " + io.Map.activeSelf + ", enemies " + Scenes.Find("Enemy1").activeSelf + " " + Scenes.Find("Enemy2").activeSelf);
io.InputOption_buttons();
Console.WriteLine("Buttons chosen: HUD " + io.HUD.activeSelf + ", help panel " + gm.HelpPanel.gameObject.activeSelf + ", GamePlayed " + PlayerPrefs.GetInt("GamePlayed", 0));
gm.CloseHElpPanel();
gt.GotIt();
// After GotIt, four frames of one second run the countdown: per the tests, the label reads 3 after
// the first and is empty after the fourth.
for (int i = 0; i < 4; i++) {
	Scenes.Frames(1, 1);
	Console.WriteLine("Countdown \"" + gt.CountDownLabel.text + "\", paused " + GameManager.Paused);
}
Console.WriteLine("Released: kinematic " + car.transform.FindChild("Car").rigidbody.isKinematic + ", Race button enabled " + Scenes.Find<UIButton>("Race").enabled);
Scenes.Find("Race").SendMessage("OnPress", true);
Scenes.Frames(1, 1);
CarController controller = car.GetComponentsInChildren<CarController>()[0];
Console.WriteLine("Race held: steering " + controller.SteerInput + ", accel " + controller.AccelInput);
// The body's collider is the trigger argument, as a physics contact would pass it.
Scenes.Find("Coin").SendMessage("OnTriggerEnter", car.GetComponentsInChildren<Collider>()[0]);
Console.WriteLine("Pickup: score " + gm.MainScore.text);
// Each checkpoint is reached after ten one-second frames; with TotalCPs 3 the third INCTimer ends
// the race in a win.
for (int cp = 1; cp <= gt.TotalCPs; cp++) {
	Scenes.Frames(10, 1);
	Console.WriteLine("Checkpoint " + cp + " with " + gt.timer + " s left, elapsed " + gt.CurrentTimeLabel.text);
	gt.INCTimer();
	Console.WriteLine("Score " + gt.ScoreLabel.text + ", TotalCash " + PlayerPrefs.GetFloat("TotalCash", 0));
}
Console.WriteLine("Win panel " + gm.Wingame.gameObject.activeSelf + ", rate panel " + gm.Rate.activeSelf + ", paused " + GameManager.Paused);
Console.WriteLine("Score " + gt.ScoreWin.text + ", best " + gt.ScoreBestWin.text + ", time " + gt.TimerWin.text + ", best time " + gt.TimerBestWin.text + ", MaxLevels " + PlayerPrefs.GetInt("MaxLevels", 0));
