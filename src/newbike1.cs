/*
 * Drives a two-wheeled vehicle made of a front and rear WheelCollider on a Rigidbody. Each frame,
 * Update copies the touch flags from multitouchdemo and turns rear wheel rpm into a speed. It then
 * lets shiftgears pick a gear from engrpm, and sets motor torque, brake torque and body tilt.
 * FixedUpdate places and spins the visible wheel meshes and sets the static isair flag.
 */
using UnityEngine;

public class newbike1 : MonoBehaviour {
	public float maxReverseSpeed = 30.0f;
	private float deacclerationSpeed = 20.0f;
    public Transform CoM;
	public float tiltvalue = 10f;
	public float currentSpeed;
	public float MaxSpeed = 200.0f;
//Input Value 
	public float inputValue = 1.0f;
	/// <summary>
	/// Gear ratios indexed by currentgear; drive torque is engtorque divided by the ratio, so 2.70
	/// gives about 5.56 and 0.63 about 23.8.
	/// </summary>
	private float[] Gears = {2.70f, 1.88f, 2.20f, 1.44f, 1.11f, 0.93f, 0.63f};
	private float Torque = 30.0f;
	private float MaxTorque = 30.0f;
	private float Freno=-20.0f;
	private float engtorque = 15.0f;
	private float mass = 1600.0f;
	public float MinSpeed;
	private int CurGear;
	public WheelCollider WheelF;
	public WheelCollider WheelR;
	public Transform WFmesh;
	public Transform WRmesh;
	private float SteerAngle;
	private float RotVal1;
	private float RotVal2;
	public float engrpm;
	private bool tiltLeft;
	private bool tiltRight;
	Rect acc;
	Rect righttilt;
	Rect lefttilt;
	public static bool isair;
	private int appropriategear;
	public int currentgear;
	public static bool accelarate = false;
	
	void Start ()
	{
		// CoM must be assigned, or Start throws before any driving happens.
		rigidbody.centerOfMass = new Vector3(CoM.localPosition.x, CoM.localPosition.y, CoM.localPosition.z);	
	}


	
	
	
	void Update () {
		accelarate = multitouchdemo.accelG;
		tiltRight=multitouchdemo.Right;
		tiltLeft=multitouchdemo.Left;
		//Calculate Current speed in kmh

		currentSpeed = 6 * WheelR.radius * WheelR.rpm * 60 / 1000;
		// Speed is 6 × radius × rpm × 60 / 1000 (radius 0.5 at 300 rpm gives 54), rounded so the
		// checks below compare whole numbers.
		currentSpeed = Mathf.Round (currentSpeed);
		
		// Shifting first means this frame's torque uses the newly chosen ratio.
		shiftgears ();
		
		//rpm to torque
		if( accelarate && (currentSpeed < MaxSpeed)){
			WheelF.motorTorque = (engtorque / (Gears[currentgear]) * inputValue);
			WheelR.motorTorque = (engtorque / (Gears[currentgear]) * inputValue);
			
		}else{
			// Without throttle, torque opposes forward motion in proportion to speed, so 50 gives
			// -10; at zero or below it is cleared rather than pushing backwards.
			deacclerationSpeed = currentSpeed / 5;
			if (currentSpeed > 0){
				WheelF.motorTorque = -deacclerationSpeed;
				WheelR.motorTorque = -deacclerationSpeed;
			
			}else
			{
				WheelF.motorTorque = 0.0f;	
				WheelR.motorTorque = 0.0f;	
			}
		}
		
		//Braking
		if(currentSpeed < (-maxReverseSpeed))
		{
			// Brakes engage only beyond maxReverseSpeed in reverse, below -30 by default.
			WheelF.brakeTorque = 2.0f;
			WheelR.brakeTorque = 2.0f;
		}
		else
		{
			WheelF.brakeTorque = 0.0f;
			WheelR.brakeTorque = 0.0f;
		}
		
		//Tilt Left
		if(tiltLeft == true)
		{
			// Scaling by deltaTime makes tiltvalue degrees per second; both flags set cancel out.
			transform.Rotate(-tiltvalue * Time.deltaTime, 0.0f, 0.0f);
			
		}
		
		//Tilt Right
		if(tiltRight == true){
			transform.Rotate(tiltvalue * Time.deltaTime, 0.0f, 0.0f);
		}
	}//End of Update
	
	void FixedUpdate ()
	{
		RaycastHit hitF;
		if (Physics.Raycast (WheelF.transform.TransformPoint (WheelF.center), -WheelF.transform.up, out hitF, (WheelF.suspensionDistance + WheelF.radius))) {
			// The ray covers suspension travel plus radius, so on a hit the mesh sits one radius
			// above the contact point, and otherwise hangs at full extension.
			WFmesh.transform.position = hitF.point + WheelF.transform.up * WheelF.radius;
		} else {
			WFmesh.transform.position = WheelF.transform.TransformPoint (WheelF.center) - WheelF.transform.up * WheelF.suspensionDistance;
		}
		
		WFmesh.transform.rotation = WheelF.transform.rotation * Quaternion.Euler (0, WheelF.steerAngle - 90, -RotVal1);
		// rpm × 6 is degrees per second (360 / 60), accumulated into the roll angle.
		RotVal1 += WheelF.rpm * 6 * Time.deltaTime;
		
		RaycastHit hitR;
		if (Physics.Raycast (WheelR.transform.TransformPoint (WheelR.center), -WheelR.transform.up, out hitR, (WheelR.suspensionDistance + WheelR.radius))) {
			WRmesh.transform.position = hitR.point + WheelR.transform.up * WheelR.radius;
		} else {
			WRmesh.transform.position = WheelR.transform.TransformPoint (WheelR.center) - WheelR.transform.up * WheelR.suspensionDistance;
		}
		
		WRmesh.transform.rotation = WheelR.transform.rotation * Quaternion.Euler (0, WheelR.steerAngle - 90, -RotVal2);
		RotVal2 += WheelR.rpm * 6 * Time.deltaTime;
		
		WheelHit groundF;
		WheelHit groundR;
		// False only when both wheels report a ground hit.
		if(WheelF.GetGroundHit(out groundF) && WheelR.GetGroundHit(out groundR))
			isair=false;
		else
			isair=true;
	}

	
	void shiftgears()
	{
		// Searches from the lowest index for the first ratio keeping front rpm × ratio under
		// MaxTorque; if none qualifies, the gear stays.
		if(engrpm >= MaxTorque)
		{
			int AppropriateGear = currentgear;
			
			for (int i =0; i<Gears.Length; i++)
			{
				if (WheelF.rpm * Gears[i] < MaxTorque)
				{
					AppropriateGear = i;
					break;
				}
			}
			
			currentgear = AppropriateGear;
		}
		// Searches from the highest index down: at rear rpm 20, products 12.6, 18.6, 22.2 and 28.8
		// fail and 44 passes, selecting index 2.
		if(engrpm <= Torque)
		{
			appropriategear = currentgear;
			
			for(int j=Gears.Length-1; j>=0; j--)
			{
				
				if(WheelR.rpm * Gears[j] > Torque)
				{
				appropriategear = j;
					break;
				}
			}
			
			currentgear = appropriategear;
		}
	}
	
	void OnGUI ()
	{
	}
}
