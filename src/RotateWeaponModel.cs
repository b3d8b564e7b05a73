using UnityEngine;

public class RotateWeaponModel : MonoBehaviour 
{
	public float rotationSpeed = 1;
	private Transform tr;
	private Vector3 rotationAxis;

	void Update () 
	{
		// Each frame turns rotationSpeed degrees about local x and y.
		tr.Rotate(rotationAxis * rotationSpeed);
	}

	void Start () 
	{
		// Start runs before the first Update, so tr is set first.
		tr = transform;
		rotationAxis = new Vector3(1, 1, 0);
	}
}
