/*
 * Runs the main menu's level selection. Start unlocks a level button for each level up to the
 * saved MaxLevels, and each Level method stores a zero-based index, then loads the Store scene.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

	// Use this for initialization
	public UILabel L;
	public GameObject Levels;
	public GameObject MainMenu;
	public UIButton[] LevelsBtns;
	void Start () {
		PlayerPrefs.SetString("InCollection1","Collected");
		int MLevels = PlayerPrefs.GetInt("MaxLevels",0);
		// Starts at 1 because the first button needs no unlock. For example, MaxLevels 2 enables
		// buttons 1 and 2, within the array's length.
		for(int i = 1; i <= MLevels && i < LevelsBtns.Length; i ++)
		{
			LevelsBtns[i].enabled = true;
			LevelsBtns[i].transform.FindChild("Texture").GetComponent<UITexture>().color = Color.white;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OpenLevels(){
		Levels.SetActive(true);
		MainMenu.SetActive(false);
	}
	public void Level1(){
		PlayerPrefs.SetInt("Level",0);
		play();
	}
	public void Level2(){
		PlayerPrefs.SetInt("Level",1);
		play();
	}
	public void Level3(){
		PlayerPrefs.SetInt("Level",2);
		play();
	}
	public void Level4(){
		PlayerPrefs.SetInt("Level",3);
		play();
	}
	public void Level5(){
		PlayerPrefs.SetInt("Level",4);
		play();
	}
	public void Level6(){
		PlayerPrefs.SetInt("Level",5);
		play();
	}
	public void play (){
		L.text = "Loading...";
		// Store is loaded rather than the level, and the Level value carries the choice forward.
		Application.LoadLevel("Store");
	}
	public void MoreGames(){

	}
}
