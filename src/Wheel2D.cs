using UnityEngine;

/// <summary>
/// A wheel of a Vehicle2D: torque turns it about the axis Vehicle2D.SetTilt uses.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class Wheel2D : MonoBehaviour
{
	public Rigidbody physics
	{
		get { return rigidbody; }
	}

	public void SetTorgue(float torque)
	{
		physics.AddTorque(Vector3.back * torque);
	}

	public void Lock()
	{
		physics.freezeRotation = true;
	}

	public void Release()
	{
		physics.freezeRotation = false;
	}
}
