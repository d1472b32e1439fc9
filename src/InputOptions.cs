/*
 * Handles the choice of control scheme, the challenge selector and the sensitivity slider, storing
 * choices in PlayerPrefs. INPUT holds 0 for on-screen buttons or 1 for tilt, and INPUTSet records
 * that a choice was made. Once a choice exists, Start skips the Controls panel and starts the game
 * directly. Choosing a scheme starts the game, unless the panel was opened mid-game with
 * OpenControlOptions, which only resumes.
 */
using UnityEngine;

public class InputOptions : MonoBehaviour {

	// Use this for initialization
	private bool fromGame = false;
	public UISlider SL;
	private int Ch;
	public GameObject NextBtn;
	public GameObject PrevBtn;
	public GameObject[] ChallengesBtns;
	public GameObject Energy;
	public GameObject Map;
	public GameObject HUD;
	public GameObject[] Navigators;
	public GameObject Controls;
	public GameObject Challenges;
	public GameManager GM;
	public GameTimer GT;
	void Start () {
		SL.value = PlayerPrefs.GetFloat("Intensity",1);
		// A saved choice hides the Controls panel and restores the navigator buttons for the
		// stored scheme.
		if(PlayerPrefs.GetInt("INPUTSet",0) == 1)
		{
			HUD.SetActive(true);
			Controls.SetActive(false);
			if(PlayerPrefs.GetInt("INPUT",0) == 1)
			{
				for(int i = 0; i < Navigators.Length; i++)
				{
					Navigators[i].SetActive(false);	
				}
			}
			else
			{
				for(int i = 0; i < Navigators.Length; i++)
				{
					Navigators[i].SetActive(true);
				}
			}
			StartGameNow();
		}
		else
		{
			Controls.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void ChangeIntensity(){
		PlayerPrefs.SetFloat("Intensity",SL.value);
	}
	public void OpenControlOptions(){
		fromGame = true;
		Controls.SetActive(true);
		// Sets Paused and disables HUD buttons while the panel is open.
		GM.EnableDisable(false);
	}
	/// <summary>
	/// The three challenge handlers differ only in the Challenge value, the SlotTime, and whether
	/// enemies are enabled.
	/// </summary>
	public void Challenges_Enemy(){
		PlayerPrefs.SetInt("Challenge",0);
		PlayerPrefs.SetFloat("SlotTime",80);
		GM.ActivateEnemies();
		Challenges.SetActive(false);
		Controls.SetActive(true);
		Energy.SetActive(true);
		Map.SetActive(true);
	}
	public void Challenges_Solo(){
		PlayerPrefs.SetInt("Challenge",1);
		PlayerPrefs.SetFloat("SlotTime",80);
		Challenges.SetActive(false);
		Controls.SetActive(true);
		Energy.SetActive(true);
		Map.SetActive(true);
	}
	public void Challenges_ToughTime(){
		PlayerPrefs.SetInt("Challenge",1);
		PlayerPrefs.SetFloat("SlotTime",50);
		Challenges.SetActive(false);
		Controls.SetActive(true);
		Energy.SetActive(true);
		Map.SetActive(true);
	}
	public void NextCh(){
		PrevBtn.SetActive(true);
		// Slides the current button off to x -890 and the next one to 0. For example, with three
		// buttons, Ch going from 1 to 2 hides Next.
		iTween.MoveTo(ChallengesBtns[Ch],iTween.Hash("x",-890,"islocal",true,"easetype",iTween.EaseType.easeInOutBack,"time",0.4f));
		Ch ++;
		if(Ch == ChallengesBtns.Length-1)
		{
			NextBtn.SetActive(false);
		}
		iTween.MoveTo(ChallengesBtns[Ch],iTween.Hash("x",0,"islocal",true,"easetype",iTween.EaseType.easeInOutBack,"time",0.4f));
	}
	public void PrevCh(){
		NextBtn.SetActive(true);
		// Mirrors NextCh, sliding the current button off to +890 and hiding Prev at index 0.
		iTween.MoveTo(ChallengesBtns[Ch],iTween.Hash("x",890,"islocal",true,"easetype",iTween.EaseType.easeInOutBack,"time",0.4f));
		Ch --;
		if(Ch == 0)
		{
			PrevBtn.SetActive(false);
		}
		iTween.MoveTo(ChallengesBtns[Ch],iTween.Hash("x",0,"islocal",true,"easetype",iTween.EaseType.easeInOutBack,"time",0.4f));
	}
	public void InputOption_buttons(){
		PlayerPrefs.SetInt("INPUT",0);
		PlayerPrefs.SetInt("INPUTSet",1);
		HUD.SetActive(true);
		Controls.SetActive(false);
		for(int i = 0; i < Navigators.Length; i++)
		{
			Navigators[i].SetActive(true);
		}
		// A mid-game change only resumes, because StartGameNow would run the countdown again.
		if(fromGame)
		{
			fromGame = false;
			GM.EnableDisable(true);
		}
		else {
			StartGameNow();
		}
	}
	public void InputOption_Tilt(){
		PlayerPrefs.SetInt("INPUT",1);
		PlayerPrefs.SetInt("INPUTSet",1);
		HUD.SetActive(true);
		for(int i = 0; i < Navigators.Length; i++)
		{
			Navigators[i].SetActive(false);
		}
		Controls.SetActive(false);
		if(fromGame)
		{
			fromGame = false;
			GM.EnableDisable(true);
		}
		else {
			StartGameNow();
		}
	}
	/// <summary>
	/// GM reads GamePlayed before GT increments it, so both agree on whether the help panel shows.
	/// </summary>
	private void StartGameNow(){
		GM.StartGame();
		GT.StartGame();
	}
}
