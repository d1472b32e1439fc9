// Stand-in for the EnergyBar plug-in: keeps the bar's current and maximum values.
using UnityEngine;

public class EnergyBar : MonoBehaviour {
	public int valueCurrent;
	public int valueMax;
	public void SetValueCurrent (int value) {
		valueCurrent = value;
	}
	public void SetValueMax (int value) {
		valueMax = value;
	}
}
