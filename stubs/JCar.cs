// Stand-in for JCar, the car base class that JControlledCar extends: wheels, drive mode, gears and
// motor. Gear 0 is reverse (a negative ratio), gears 1 and up go forward. The motor puts accel times
// the gear's ratio times torque on the driven wheels, brakes a wheel whose rpm runs against that
// drive, and steers the front wheels.
using UnityEngine;

public enum JWheelType { Front, Back, All }

[System.Serializable]
public class WheelData
{
	public WheelCollider col;
	public bool front;
}

public class JCar : MonoBehaviour
{
	public WheelData[] wheels = new WheelData[0];
	public JWheelType wheelDrive = JWheelType.Back;
	public GameObject checkForActive;
	public float[] gearRatios = { -3.0f, 3.0f, 2.0f, 1.4f, 1.0f, 0.8f };
	public float torque = 120f;
	public float brakeTorque = 300f;
	public float maxSteer = 30f;

	public int CurrentGear { get; private set; }

	/// <summary>The driven wheels' mean rpm times the current ratio.</summary>
	public float MotorRPM
	{
		get
		{
			float rpm = 0;
			int driven = 0;
			foreach (WheelData wheel in wheels)
				if (Driven(wheel))
				{
					rpm += wheel.col.rpm;
					driven++;
				}
			return driven == 0 ? 0 : rpm / driven * gearRatios[CurrentGear];
		}
	}

	public bool isgroundhit
	{
		get
		{
			foreach (WheelData wheel in wheels)
				if (wheel.col.isGrounded)
					return true;
			return false;
		}
	}

	public void ShiftUp()
	{
		if (CurrentGear < gearRatios.Length - 1)
			CurrentGear++;
	}

	public void ShiftDown()
	{
		if (CurrentGear > 0)
			CurrentGear--;
	}

	bool Driven(WheelData wheel)
	{
		return wheelDrive == JWheelType.All || (wheelDrive == JWheelType.Front) == wheel.front;
	}

	public void HandleMotor(float steer, float accel)
	{
		float drive = accel * gearRatios[CurrentGear];
		foreach (WheelData wheel in wheels)
		{
			bool braking = drive * wheel.col.rpm < 0;
			wheel.col.brakeTorque = braking ? brakeTorque * Mathf.Abs(accel) : 0;
			if (Driven(wheel))
				wheel.col.motorTorque = braking ? 0 : drive * torque;
			if (wheel.front)
				wheel.col.steerAngle = steer * maxSteer;
		}
	}
}
