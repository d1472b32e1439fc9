// Stand-in for the UniRate app-store rating plug-in: there is no network here, so it shows no prompt.
using UnityEngine;

public class UniRate : MonoBehaviour {
	public static UniRate Instance = new UniRate();
	public void PromptIfNetworkAvailable () {
		Debug.Log("UniRate: no network, no rating prompt");
	}
}
