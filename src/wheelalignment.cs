/*
 * Makes this visual wheel follow a WheelCollider each frame. The wheel is set on the ground below
 * the collider, or at full suspension drop if no ground is found, then spun by rpm and turned by
 * steerAngle. The static isair flag is shared by every instance, so it reflects whichever wheel
 * updated last.
 */
using UnityEngine;

public class wheelalignment : MonoBehaviour 
{
	private float rotationvalue;
	public WheelCollider corresponding;
	WheelHit ishit;
	public static bool isair;
	
	void Start () 
	{
	}
	
	void Update ()
	{
		RaycastHit hit;
		Vector3 wheelpos=corresponding.transform.TransformPoint(corresponding.center);
		if(Physics.Raycast(wheelpos,-corresponding.transform.up,out hit,corresponding.suspensionDistance+corresponding.radius))
		{
			transform.position=hit.point+(corresponding.transform.up*corresponding.radius);
		}
		else
		{
		transform.position=wheelpos-(corresponding.transform.up*corresponding.suspensionDistance);
		}
		// Multiplying by 6 turns revolutions per minute into degrees per second (360 / 60). At 100
		// rpm over a 0.02 s frame, the wheel turns 12 degrees.
		rotationvalue+=corresponding.rpm*6*Time.deltaTime;
		transform.rotation=corresponding.transform.rotation*Quaternion.Euler(0,corresponding.steerAngle-90,-rotationvalue);
		if (corresponding.GetGroundHit(out ishit))
		{ 
			isair = false;
		}
		else
		{ 
			isair = true;
		}
	}

}
