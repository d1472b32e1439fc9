using UnityEngine;

public class IExplode : MonoBehaviour {

	// Use this for initialization
	public ExplodeAllObjects EE;
	public GameObject Fire;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Only a collider tagged Player sets it off, and the object is destroyed one second later.
	/// </summary>
	public void OnCollisionEnter(Collision Col){
		if(Col.gameObject.tag == "Player")
		{
			EE.ExplodeObject(gameObject);
			if(Fire != null)
			{
				Instantiate(Fire,transform.position,Quaternion.identity);
			}
			Destroy(gameObject,1);
		}
	}
}
