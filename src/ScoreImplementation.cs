using UnityEngine;

public class ScoreImplementation : MonoBehaviour {

	// Use this for initialization
	private bool once = false;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider Col){
		Debug.Log(Col.transform.name);
		// Only a collider named "Car" scores, and only once per pickup. GameManager is looked up
		// by object name.
		if(Col.transform.name == "Car" && !once)
		{
			Debug.Log("...");
			once = true;
			GameObject.Find("GameManager").GetComponent<GameManager>().ScoreUpdate();
		}
	}
}
