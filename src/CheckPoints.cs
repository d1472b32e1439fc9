/*
 * Ends the level with a win when any collider whose root object is not named Enemy enters this
 * trigger. It then deactivates itself so the win fires once.
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour {

	// Use this for initialization
	public GameTimer GT;
	public GameManager GM;
	private float CheckTimer;
	private float distance;
	private int i;
	private bool once = true;
	void Start () {

	}
	/// <summary>
	/// Hides the child named after the current index and shows the other one, since (i + 1) % 2
	/// alternates between the children named 0 and 1.
	/// </summary>
	void change(){
		transform.FindChild("" + i).gameObject.SetActive(false);
		i = (i + 1)%2;
		transform.FindChild("" + i).gameObject.SetActive(true);
	}
	// Update is called once per frame
	void Update () {

		
	}
	void OnTriggerEnter(Collider other) {
		if(other.transform.root.name != "Enemy" && once)
		{
			GM.WinGame();
			gameObject.SetActive(false);
		}
	}
}
