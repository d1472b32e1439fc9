/*
 * Throws every rigidbody under an object outward: each is unparented, made non-kinematic and given
 * its level outward direction plus up, times Force.
 */
using UnityEngine;

public class ExplodeAllObjects : MonoBehaviour {

	public float Force = 10;
	public void ExplodeObject(GameObject obj){
		Vector3 centre = obj.transform.position;
		foreach(Rigidbody piece in obj.GetComponentsInChildren<Rigidbody>())
		{
			Vector3 away = piece.transform.position - centre;
			away.y = 0;
			piece.isKinematic = false;
			piece.transform.parent = null;
			piece.velocity = (away.normalized + Vector3.up) * Force;
		}
	}
}
