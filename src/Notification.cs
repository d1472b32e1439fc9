using UnityEngine;

public class Notification : MonoBehaviour {

	// Use this for initialization
	public UILabel MyLabel;
	bool Move = false;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Shows the text and hides the whole object one second later.
	/// </summary>
	public void MyText(string text){
		gameObject.SetActive(true);
		MyLabel.text = text;
		Move = true;
		Invoke("Disapear",1);
	}
	void Disapear(){
		gameObject.SetActive(false);
	}
}
