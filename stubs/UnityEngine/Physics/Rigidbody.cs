// Stand-in for Unity's Rigidbody and ForceMode, written for this project.
namespace UnityEngine
{
    // Only the mode the scripts use; Unity's value.
    public enum ForceMode
    {
        VelocityChange = 2
    }

    // There is no simulation step: a body keeps the values it is given, and a torque changes its
    // angular velocity at once.
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public Vector3 angularVelocity { get; set; }

        // Radians per second; Unity's default is 7.
        public float maxAngularVelocity { get; set; } = 7f;

        public bool isKinematic { get; set; }

        public bool freezeRotation { get; set; }

        // A torque in the body's local axes. VelocityChange adds it straight to the angular velocity,
        // which is then capped at maxAngularVelocity; kinematic or rotation-frozen bodies don't turn.
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            if (isKinematic || freezeRotation)
            {
                return;
            }
            Vector3 w = angularVelocity + transform.rotation * torque;
            float m = w.magnitude;
            angularVelocity = m > maxAngularVelocity && m > 0f ? w * (maxAngularVelocity / m) : w;
        }
    }
}
