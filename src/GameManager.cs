/*
 * Runs a race level's state: Awake shows the car chosen in PlayerPrefs, and Start places it at the
 * saved level's spawn. Pause, resume, lose and win each toggle UI panels and HUD buttons and
 * freeze or release the car's rigidbody. The static Paused flag is shared with other scripts,
 * which skip their per-frame work while it is set.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	// Use this for initialization
	public UIPanel pause;
	public UIPanel LoseGame;
	public UIPanel Wingame;
	public UILabel MainScore;
	public UIPanel HelpPanel;
	public GameObject[] HudElements;
	public Sounds S;
	public GameObject[] CarsToDisplay;
	private GameObject ActiveCar;
	public int TotalEnemies;

	public GameObject NextLevelBtn;
	
	public Vector3[] LevelPositions;
	public Vector3[] LevelRotations;
	private int Scores;
	public GameObject BlastParticles;
	public GameObject Rate;
	/// <summary>
	/// EnableDisable and ActivateCars both write this flag, so whichever runs last decides it.
	/// </summary>
	public static bool Paused = false;
	void Start () {
		Time.timeScale = 1;
		// Index 5 is the sixth and last level the menu offers, so no next level is shown.
		if(PlayerPrefs.GetInt("Level",0) == 5)
		{
			NextLevelBtn.SetActive(false);
		}
		Debug.Log(PlayerPrefs.GetInt("Levels",0));
		// Awake has already picked ActiveCar. LevelPositions and LevelRotations need an entry for
		// every level index.
		ActiveCar.transform.position = LevelPositions[PlayerPrefs.GetInt("Level",0)];
		ActiveCar.transform.eulerAngles = LevelRotations[PlayerPrefs.GetInt("Level",0)];
	}
	void Awake(){

		// The stored car number is one-based, so the default "1" selects CarsToDisplay[0].
		// int.Parse throws on text that is not a number.
		int selectedCar = int.Parse(PlayerPrefs.GetString("SelectedCar","1"));

		CarsToDisplay[selectedCar - 1].SetActive(true);
		ActiveCar = CarsToDisplay[selectedCar - 1];
		// The car stays kinematic and the HUD stays disabled until GameTimer's countdown releases
		// them.
		ActivateCars(false);
		EnableDisable(false);
	}
	public void NextLevel(){
		int level = PlayerPrefs.GetInt("Level",0);
		level = level + 1;
		PlayerPrefs.SetInt("Level",level);
		// Reloading the same scene starts the next level because Start reads the incremented
		// Level.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void ActivateEnemies(){
		Transform Enemies = GameObject.Find("Enemy").transform;
		// Enables the first TotalEnemies children of Enemy, so the count must not exceed its child
		// count.
		for(int i = 0; i < TotalEnemies; i++)
		{
			Enemies.GetChild(i).gameObject.SetActive(true);
		}
	}
	public void StartGame(){
		int GamesPlayed = PlayerPrefs.GetInt("GamePlayed",0);
		// GameTimer.StartGame runs after this and increments GamePlayed, so the help panel appears
		// on the first two plays.
		if(GamesPlayed < 2)
		{
			HelpPanel.gameObject.SetActive(true);
		}
	}
	public GameObject GetActiveCar(){
		return ActiveCar;
	}
	public void CloseHElpPanel(){
		HelpPanel.gameObject.SetActive(false);
	}
	public void Refresh(){
		ActiveCar.transform.FindChild("Car").localEulerAngles = new Vector3(0,0,0);
	}
	// Update is called once per frame
	void Update () {
	}
	public void ScoreUpdate(){
		Scores += 50;
		MainScore.text = "" + Scores;
	}
	public void PauseGame(){
		Paused = true;
		EnableDisable(false);
		pause.gameObject.SetActive(true);
		ActivateCars(false);
	}
	public void ResumeGame(){
		ActivateCars(true);
		Paused = false;
		EnableDisable(true);
		pause.gameObject.SetActive(false);
	}
	public void MainMenu(){
		Paused = false;
		EnableDisable(true);
		LoseGame.gameObject.SetActive(false);
		pause.gameObject.SetActive(false);
		Application.LoadLevel("MainMenu");
	}
	public void Restart(){
		EnableDisable(true);
		pause.gameObject.SetActive(false);
		LoseGame.gameObject.SetActive(false);
		Application.LoadLevel(Application.loadedLevel);
	}
	public void Endgame(){
		ActivateCars(false);
		Paused = true;
		S.Play_GameLose();
		EnableDisable(false);
		LoseGame.gameObject.SetActive(true);
	}
	public void BlastTheCar(){
		BlastParticles.SetActive(true);
		// Invoke calls Endgame by name after three seconds, giving the blast time to play.
		Invoke("Endgame",3);
	}
	public void WinGame(){
		Rate.SetActive(true);
		UniRate.Instance.PromptIfNetworkAvailable();
		Paused = true;
		EnableDisable(false);
		int MLevels = PlayerPrefs.GetInt("MaxLevels",0);
		int level = PlayerPrefs.GetInt("Level",0);
		// Only a win on the highest unlocked level unlocks another. For example, MaxLevels 2 with
		// Level 2 becomes 3, while a replay of Level 0 changes nothing.
		if(MLevels == level)
		{
			MLevels = MLevels + 1;
			PlayerPrefs.SetInt("MaxLevels",MLevels);
		}
		
		Wingame.gameObject.SetActive(true);
	}
	public void EnableDisable(bool val){
		Paused = !val;
		
		for(int i = 0; i < HudElements.Length; i++)
		{
			HudElements[i].GetComponent<UIButton>().enabled = val;
		}
	}
	public void ActivateCars(bool val){
		Paused = !val;
		ActiveCar.transform.FindChild("Car").rigidbody.isKinematic = !val;
	}
}
