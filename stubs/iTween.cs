// Stand-in for the iTween plug-in: MoveTo puts the object at the "x" it is given at once, with no
// tweening over time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeInOutBack }
	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}
	public static void MoveTo (GameObject target, Hashtable args) {
		Transform t = target.transform;
		bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
		Vector3 p = local ? t.localPosition : t.position;
		p.x = Convert.ToSingle(args["x"]);
		if (local)
			t.localPosition = p;
		else
			t.position = p;
	}
}
