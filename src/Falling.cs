using UnityEngine;

public class Falling : MonoBehaviour {
	public GameManager GM;
	public GameTimer GT;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A downward speed above 10 units per second counts as a fall and loses.
		if(rigidbody.velocity.y < -10)
		{
			Debug.Log("Dead");
			GT.FinalText("You Fell");
			GM.Endgame();
		}
	}
}
