/*
 * Times each checkpoint leg from 100 seconds down, and tracks elapsed race time, score and saved
 * cash. StartGame either begins the three-second countdown or leaves it for GotIt while the help
 * panel shows. The countdown's end releases the car, and Update then drains the leg timer until it
 * reaches zero, which loses the game. Each INCTimer call banks the remaining time and resets it,
 * and reaching TotalCPs ends the race with a win.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
	public GameManager GM;
	public EnergyBar EB;
	public float timer;
	public UILabel ScoreLabel;
	public UILabel CountDownLabel;
	private float startTime;
	public float CurrentTime;
	public UILabel CurrentTimeLabel;
	public GameObject[] Levels;
	public Sounds S;
	public UILabel FinalL;
	private float Scores;
	private int CPNumber;
	private int Counts = 3;
	public int TotalCPs;
	public UILabel ScoreWin;
	public UILabel ScoreBestWin;
	public UILabel TimerWin;
	public UILabel TimerBestWin;
	// Use this for initialization
	void Start () {
		timer = 100;
		int MyLevel = PlayerPrefs.GetInt("Level",0);
		// Levels needs one entry for each level index.
		Levels[MyLevel].SetActive(true);
	}
	public void StartGame(){
		int GamesPlayed = PlayerPrefs.GetInt("GamePlayed",0);
		if(GamesPlayed < 2)
		{
			GamesPlayed++;
			PlayerPrefs.SetInt("GamePlayed",GamesPlayed);
		}
		else
		{
			GotIt();
		}
	}
	public void GotIt(){
		EB.SetValueCurrent((int)timer);
		EB.SetValueMax((int)timer);
		// The first tick comes after half a second, then one tick each second.
		InvokeRepeating("CountDown",0.5f,1);
	}
	void CountDown(){
		CountDownLabel.text = "" + Counts;
		S.Play_Go(Counts);
		// Shows 3, 2, 1 and 0 over four ticks, and the 0 tick plays the Go clip. Elapsed time
		// starts from the moment Counts drops below zero.
		Counts--;
		if(Counts < 0)
		{
			startTime = Time.time;
			GM.ActivateCars(true);
			GM.EnableDisable(true);
			S.gameObject.SetActive(false);
			CountDownLabel.text = "";
			CancelInvoke("CountDown");
		}
	}
	public void FinalText(string t){
		FinalL.text = t;
	}
	void Update () {
		if(GameManager.Paused)
			return;
		// Only unpaused frames drain the timer, so countdowns and menus cost no time.
		timer -= Time.deltaTime;
		
		EB.SetValueCurrent((int)timer);
		
		if(timer <= 0)
		{
			FinalL.text = "You Did Not reach next checkpoint within Time limit";
			GameLose();
		}
		CurrentTime = Time.time - startTime;
		float h = Mathf.Floor(CurrentTime / 3600);
		float m = Mathf.Floor(CurrentTime / 60);
		float s = Mathf.Floor(CurrentTime % 60.0f);
		// For example, 75.7 s shows as 00:01:15, because the seconds are cut before the 00 format.
		CurrentTimeLabel.text = string.Format ("{0:00}",h) + ":" +string.Format ("{0:00}",m) + ":" + string.Format ("{0:00}",s);
	}
	public void INCTimer(){
		CPNumber ++;
		float cash = PlayerPrefs.GetFloat("TotalCash",0);
		// Remaining time is weighted by checkpoint order. For example, 40.5 s left at the second
		// checkpoint adds 40.5 × 2 × 10 = 810.
		cash += timer * CPNumber * 10;
		PlayerPrefs.SetFloat("TotalCash",cash);
		Scores += timer * CPNumber * 10;
		timer = 100;
		ScoreLabel.text = Scores.ToString("F0");
		if(CPNumber >= TotalCPs)
		{
			GameWin();
		}
	}
	private void GameWin(){
		float bestCash = PlayerPrefs.GetFloat("BestCash",0);
		if(Scores > bestCash)
		{
			PlayerPrefs.SetFloat("BestCash",Scores);
			bestCash = PlayerPrefs.GetFloat("BestCash",0);
		}
		
		ScoreBestWin.text = bestCash.ToString("F0");
		ScoreWin.text = Scores.ToString ("F0");
		float h = Mathf.Floor(CurrentTime / 3600);
		float m = Mathf.Floor(CurrentTime / 60);
		float s = Mathf.Floor(CurrentTime % 60.0f);
		TimerWin.text = string.Format ("{0:00}",h) + ":" +string.Format ("{0:00}",m) + ":" + string.Format ("{0:00}",s);
		float BestTime = PlayerPrefs.GetFloat("BestTime",0);
		// A stored 0 means no best time yet, so the first win always records one.
		if(CurrentTime < BestTime || BestTime == 0)
		{
			PlayerPrefs.SetFloat("BestTime",CurrentTime);
			BestTime = CurrentTime;
		}
		h = Mathf.Floor(BestTime / 3600);
		m = Mathf.Floor(BestTime / 60);
		s = Mathf.Floor(BestTime % 60.0f);
		TimerBestWin.text = string.Format ("{0:00}",h) + ":" +string.Format ("{0:00}",m) + ":" + string.Format ("{0:00}",s);
		GM.WinGame();
	}
	private void GameLose(){
		GM.Endgame();
	}
	public int TotalCP(){
		return TotalCPs;
	}
}
