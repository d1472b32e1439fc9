/*
 * Applies a body texture to a car. Outside the Store scene, enemies get a random texture and the
 * player's car gets the saved MyColour. In the Store it resets MyColour to 0, and NextColour and
 * PrevColour cycle through textures with wraparound, saving each pick.
 */
using UnityEngine;

public class ShowRoomDisplay : MonoBehaviour {

	// Use this for initialization
	public Texture2D[] MyTexts;
	private int ind;
	public int MyPrice;
	void Awake () {
		if(Application.loadedLevelName != "Store")
		{
			// This local hides the field, so the field stays 0 and colour cycling starts from the
			// first texture.
			int ind = 0;
			if(transform.root.name.Contains("Enemy"))
			{
				// The integer Random.Range excludes its maximum, so the index always falls within
				// MyTexts.
				ind = Random.Range(0,MyTexts.Length);
			}
			else
			{
				ind = PlayerPrefs.GetInt("MyColour",0);
			}
			renderer.material.mainTexture = MyTexts[ind];
		}
		else {
			PlayerPrefs.SetInt("MyColour",0);
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
	public void NextColour(){
		// Wraps forward. For example, with four textures, index 3 goes to 0.
		ind = (ind + 1)%MyTexts.Length;
		PlayerPrefs.SetInt("MyColour",ind);
		renderer.material.mainTexture = MyTexts[ind];
	}
	public void PrevColour(){
		ind = ind -1;
		if(ind < 0)
			ind = MyTexts.Length - 1;
		PlayerPrefs.SetInt("MyColour",ind);
		renderer.material.mainTexture = MyTexts[ind];
	}
	public void SetMyTexture(int ind){
		renderer.material.mainTexture = MyTexts[ind];
	}
}
