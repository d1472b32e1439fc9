using UnityEngine;

public class Main : MonoBehaviour {

	// Use this for initialization
	public GameObject Adds;
	public GameObject Moregame;
	void Awake () {
	}
	void Start(){
		// Only in MainMenu, and only when ProVersion is stored as exactly "OFF". If it is unset,
		// the button stays hidden.
		if(PlayerPrefs.GetString("ProVersion",string.Empty) == "OFF" && Application.loadedLevelName == "MainMenu")
		{
			Moregame.SetActive(true);
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
	public void Moregames(){
	}
}
