/*
 * Maps NGUI presses on the on-screen buttons to the active car's input by the button object's
 * name. A press sends full throttle, brake or steering, and a release sends 0 on that axis.
 */
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
    public class InputButtons : MonoBehaviour
	{
		// Use this for initialization
		public GameManager GM;
		private CarUserControl car;
		private float h;
		private float v;
		public ParticleManagement PM;
		private bool StartParticle = true;
		void Start () {
		
			// GameManager's Awake picks the active car before any Start runs at scene load.
			car = GM.GetActiveCar().transform.FindChild("Car").GetComponent<CarUserControl>();
		}
		private bool once = true;
		// Update is called once per frame
		void Update () {
			
		  
		}

		void OnPress (bool isDown)
		{
			// The object's name selects the action, so the button objects must be named Race,
			// Break, Left, Right or Nitro.
			switch(transform.name)
			{
				case "Race":
					if(isDown)
						car.Verticle(1);
					else
						car.Verticle(0);

				break;
				case "Break":
					if(isDown)
					{
						car.Verticle(-1);
					}
					else
					{
						once = true;
						car.Verticle(0);
					}
				break;
				case "Left":
					// Releasing either steering button sets steering to 0, even while the other is
					// still held.
					if(isDown)
						car.Horizontal(-1);
					else
					{
						once = true;
						car.Horizontal(0);
					}
				break;
				case "Right":
					if(isDown)
						car.Horizontal(1);
					else
					{
						once = true;
						car.Horizontal(0);
					}
				break;
				// Nitro presses have no effect.
				case "Nitro":
				break;
			}
		}

		public void CameraInput(){
		}
	}
}
