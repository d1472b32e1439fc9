using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
    [RequireComponent(typeof (CarController))]
    public class CarUserControl : MonoBehaviour
    {
        private CarController car; // the car controller we want to use
        /// <summary>
        /// Both inputs start at zero and keep their last set value between steps.
        /// </summary>
        float h;
        float v;

        private void Awake()
        {
            // get the car controller
            car = GetComponent<CarController>();
        }


        private void FixedUpdate()
        {
            // pass the input to the car!
            // if gyro is enabled, overwrite the horizontal value - else use in inspector controller.
            if (PlayerPrefs.GetInt("INPUT", 0) == 1)
            {
                // While the INPUT preference is 1, tilt replaces h every physics step, so values
                // passed to Horizontal are discarded.
                h = Input.acceleration.x * PlayerPrefs.GetFloat("Intensity", 1);
            }
            car.Move(h, v);
        }
        public void Verticle(float val)
        {
            v = val;
        }

        public void Horizontal(float val)
        {
            h = val;
        }
        public float CurrentSpeed()
        {
            return car.CurrentSpeed;
        }
    }
}
