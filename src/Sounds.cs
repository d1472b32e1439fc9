/*
 * Plays the countdown voice clips and the game-over sound, gated by the Sound and Music settings
 * in PlayerPrefs. Both settings default to 1, meaning on.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {

	// Use this for initialization
	public AudioClip GameLose;


	public AudioClip Three;
	public AudioClip Two;
	public AudioClip One;
	public AudioClip Go;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Play_Go(int g){
		if(PlayerPrefs.GetInt("Sound",1) == 1)
		{
			// GameTimer passes 3, 2, 1 and then 0, and any value other than 1 to 3 plays Go.
			if(g == 3)
			{
				// Plays at Camera.main, which needs a camera tagged MainCamera.
				AudioSource.PlayClipAtPoint(Three,Camera.main.transform.position);
			}
			else if (g == 2)
			{
				AudioSource.PlayClipAtPoint(Two,Camera.main.transform.position);
			}
			else if (g == 1)
			{
				AudioSource.PlayClipAtPoint(One,Camera.main.transform.position);
			}
			else{
				AudioSource.PlayClipAtPoint(Go,Camera.main.transform.position);
			}
		}
	}
	
	public void Play_GameLose(){
		// Needs both Sound and Music on, and plays through this object's own AudioSource.
		if(PlayerPrefs.GetInt("Sound",1) == 1 && PlayerPrefs.GetInt("Music",1) == 1)
		{
			audio.clip = GameLose;
			audio.Play();
		}
	}
}
