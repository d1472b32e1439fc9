/*
 * Keeps a direction arrow two units above the car AC and eases it toward the target given to
 * Rotate. It does nothing while GameManager.Paused is set.
 */
using UnityEngine;

public class DirectionArrow : MonoBehaviour {

	// Use this for initialization
	private Transform MyTarget;
	public GameObject AC;
	private Vector3 targetPoint;
	private Quaternion targetRotation;
	
	private Quaternion _lookRotation;
	private Vector3 _direction;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager.Paused)
			return;
		transform.parent.localPosition = new Vector3(AC.transform.position.x, AC.transform.position.y + 2, AC.transform.position.z);

		_direction = (MyTarget.position - transform.position).normalized;
		
		_lookRotation = Quaternion.LookRotation(_direction);
		// A factor of deltaTime * 20 moves the arrow most of the way to the target rotation within
		// a few frames.
		transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, Time.deltaTime * 20);

		// Overrides the eased result, fixing pitch at 270 and roll at 0 and adding 60 degrees to
		// the yaw.
		transform.localEulerAngles = new Vector3(270, transform.localEulerAngles.y + 60, 0);
	}
	/// <summary>
	/// Update reads MyTarget on every unpaused frame, so this must be called before the game
	/// unpauses.
	/// </summary>
	public void Rotate(Transform Target){
		MyTarget = Target;
	}
}
