// Stand-in for the sample assets' CarController, which needs the physics engine: it keeps the last
// steering and accel it was given, and reads its speed from the rigidbody's velocity.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        public float SteerInput;
        public float AccelInput;

        public float CurrentSpeed
        {
            get { return rigidbody.velocity.magnitude; }
        }

        public void Move(float steering, float accel)
        {
            SteerInput = steering;
            AccelInput = accel;
        }
    }
}
