using UnityEngine;

public class ExampleWheelController : MonoBehaviour {

	public float acceleration;              // Maximum torque applied to the wheels

	public Renderer motionVectorRenderer;   // Added for motion vectors only example


	private Rigidbody rb;

	void Start() {
		// Needs a Rigidbody on this object.
		rb = GetComponent<Rigidbody>();
		// Raised so the wheel can spin past 25 rad/s, where the motion amount reaches its limit.
		rb.maxAngularVelocity = 100;
	}

	void Update() {
		if (Input.GetKey(KeyCode.UpArrow))
			rb.AddRelativeTorque(new Vector3(-1, 0, 0) * acceleration, ForceMode.VelocityChange);
		else if (Input.GetKey(KeyCode.DownArrow))
			rb.AddRelativeTorque(new Vector3(1, 0, 0) * acceleration, ForceMode.VelocityChange);


		// Rotational motion for motion vectors example only (slower)
		float axialRotationMotionAmount = -rb.angularVelocity.x / 100 ; // Provide a signed value for the motion vectors shader/material property
		// An x angular velocity of -20 rad/s sends 0.2; at -40 the 0.4 is clamped to 0.25.
		if (motionVectorRenderer) motionVectorRenderer.material.SetFloat(MotionShaderIds.MotionAmountId, Mathf.Clamp(axialRotationMotionAmount, -0.25f, 0.25f));
	}

	private static class MotionShaderIds {
		internal static readonly int MotionAmountId = Shader.PropertyToID("_MotionAmount"); // Added for motion vectors only example
	}
}
