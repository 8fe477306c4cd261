/*
 * Drives a two-wheel vehicle with Unity physics. Update picks a gear through shiftgears, then sets
 * motor and brake torque on both WheelColliders from the flags that OnGUI's buttons raise.
 * FixedUpdate adds extra downward force and lets W/S/A/D spin the body while either wheel is off
 * the ground. It also places and spins the wheel meshes to follow the colliders and updates isair.
 * currentgear carries the shiftgears result into each torque calculation, and brake is raised by
 * OnGUI and cleared by Update after one frame.
 */
using UnityEngine;
 
public class newbikecopy : MonoBehaviour {
   
    public Transform CoM;
    float CurSpeed;
    float MaxSpeed=50;
    float MinSpeed;
    int CurGear;
    /// <summary>
    /// Indexed by currentgear; motor torque is engtorque divided by the ratio, so index 0 gives
    /// 15/2.70 ≈ 5.6 and index 6 gives 15/0.63 ≈ 23.8.
    /// </summary>
    float[] Gears = new float[]{2.70f,1.88f,2.20f,1.44f,1.11f,0.93f,0.63f};
    public WheelCollider WheelF;
    public WheelCollider WheelR;
    /// <summary>
    /// Torque and MaxTorque serve in shiftgears as the low and high rpm thresholds (both 30), not
    /// as applied torque.
    /// </summary>
    float Torque=30;
    float MaxTorque=30;
    public Transform WFmesh;
    public Transform WRmesh;
    float SteerAngle;
    float RotVal1;
    float RotVal2;
    public float engrpm;
    float Freno=-20;
    bool accelarate;
    /// <summary>
    /// Static, so one flag is shared by every instance of this class.
    /// </summary>
    public static bool brake;
    float engtorque=15;
    public static bool isair;
    float mass=1600;
    
    void Start () {
 
        // CoM's local position is relative to its parent, which matches this body's own space when
        // CoM is a direct child.
        rigidbody.centerOfMass  = new Vector3(CoM.localPosition.x,CoM.localPosition.y,CoM.localPosition.z);
    }
   
    void Update () {
      shiftgears();
        
            // These axis-based values never last, since one of the three flag branches below sets
            // motor torque in every case.
            WheelR.motorTorque = (engtorque/Gears[currentgear])*Input.GetAxis("Vertical");
    WheelF.motorTorque = (engtorque/Gears[currentgear])*Input.GetAxis("Vertical");
               if(accelarate==true && brake==false)//if accelarate button is  true
               {
                  WheelF.motorTorque = (engtorque/Gears[currentgear])*1;
                  WheelR.motorTorque =  (engtorque/Gears[currentgear])*1;
                  WheelR.brakeTorque = 0;
               }
               if(accelarate==false && brake==false)//if accelarte button is false
               {
                      WheelF.motorTorque = 0;
                      WheelR.motorTorque = 0;
                  
               }
        
              if(brake==true)//if the brake button is pressed
               { 
                      WheelF.motorTorque = 0;
                      WheelR.motorTorque = 0;
                      // Rear brake torque of mass/2 = 800 stays on until the accelerate branch
                      // clears it; resetting brake makes this branch run once per button press.
                      WheelR.brakeTorque = mass/2;
                      brake=false;
               }
        
       
       
        if(Torque<MaxTorque)
        {
        }

	float accel = Input.acceleration.x;
	
	}
   

   void FixedUpdate()
   {
        // Extra downward force of mass × gravity, added every physics step on top of Unity's gravity.
        rigidbody.AddForce(mass*Physics.gravity);
       
       if(CurSpeed>MaxSpeed && WheelF.isGrounded)
           {
               
           
           }
           else if(CurSpeed>MaxSpeed && !WheelF.isGrounded)
           {
           }
    
       if(WheelF.isGrounded && WheelR.isGrounded)
	{
		}
	else
	{
		
		if(Input.GetKey(KeyCode.W))
		{
		rigidbody.AddRelativeTorque(Vector3.right*100*Input.GetAxis("Vertical"));
		
		}
		 
		if(Input.GetKey(KeyCode.S))
		{
		
		// Vector3.left*-100 equals Vector3.right*100, so S's negative axis pitches the body the
		// opposite way to W.
		rigidbody.AddRelativeTorque(Vector3.left*-100*Input.GetAxis("Vertical"));
		
		
		}
		
		if(Input.GetKey(KeyCode.D))
		
		    {
			rigidbody.AddRelativeTorque(Vector3.back*550*Input.GetAxis("Horizontal"));
                
;                 }
		 
		    if(Input.GetKey(KeyCode.A))
		
		    {
			
			// forward*-550 equals back*550, so A's negative horizontal axis rolls the body
			// opposite to D.
			rigidbody.AddRelativeTorque(Vector3.forward*-550*Input.GetAxis("Horizontal"));;
		
		    }
		   	
		}
      
    RaycastHit hit;
        Vector3 wheelPos = WheelF.transform.TransformPoint(WheelF.center);
        // The ray reaches suspensionDistance + radius below the wheel centre; on a hit the mesh
        // sits one radius above the contact, otherwise at full suspension extension.
        if(Physics.Raycast(wheelPos, -WheelF.transform.up, out hit, WheelF.suspensionDistance + WheelF.radius)) {
            WFmesh.transform.position = hit.point + (WheelF.transform.up * WheelF.radius);
        } else {
            WFmesh.transform.position = wheelPos - (WheelF.transform.up * WheelF.suspensionDistance);
        }
	WFmesh.transform.rotation = WheelF.transform.rotation * Quaternion.Euler(0,WheelF.steerAngle - 90,-RotVal1);
	// rpm*6 turns revolutions per minute into degrees per second (360/60); 100 rpm adds 600
	// degrees per second.
	RotVal1 += WheelF.rpm * 6*  Time.deltaTime;
       
        WheelHit hit1;
        RaycastHit hit2;
        
        
        Vector3 wheelPos2 = WheelR.transform.TransformPoint(WheelR.center);
        if(Physics.Raycast(wheelPos2, -WheelR.transform.up, out hit2, WheelR.suspensionDistance + WheelR.radius)) {
            WRmesh.transform.position = hit2.point + (WheelR.transform.up * WheelR.radius);
        } else {
            WRmesh.transform.position = wheelPos2 - (WheelR.transform.up * WheelR.suspensionDistance);
        }
	WRmesh.transform.rotation = WheelR.transform.rotation * Quaternion.Euler(0,WheelR.steerAngle-90,-RotVal2);
	RotVal2 += WheelR.rpm * 6*  Time.deltaTime;
        WheelHit hit4;
	// isair is set false only when both wheels report a ground hit.
	if(WheelF.GetGroundHit(out hit1)&& WheelR.GetGroundHit(out hit4))
	{
          
		isair=false;
	}
	else
	{
		isair=true;
	
	
	}
	
   }


    /// <summary>
    /// When engrpm reaches MaxTorque, it scans from index 0 for the first ratio where front rpm ×
    /// ratio is under 30; at rpm 20 that gives 54, 37.6, 44, then 28.8, so gear 3. At or below
    /// Torque, it scans from the top for the first rear rpm × ratio above 30; rpm 20 picks gear 4
    /// (44). At exactly 30 both scans run and the second wins; with no match, the gear is kept.
    /// </summary>
    void shiftgears()
    {

        if(engrpm >= MaxTorque) //if gain speed, it reach the MaxTorque
        {
            int AppropriateGear = currentgear;//check the ratio you are with own speed
            for(int i=0;i<Gears.Length;i++)
            {
                if(WheelF.rpm * (Gears[i]) < MaxTorque)
                {

                    AppropriateGear = i;
                    break;

                }

            }
            currentgear=AppropriateGear;
        }

        if(engrpm <= Torque) //if reduce speed, it reach the Torque
        {
            appropriategear=currentgear;//check the ratio you are with own speed
            for(int j=Gears.Length-1;j>=0;j--)
            {
                if (WheelR.rpm*Gears[j]>Torque)
                {
                    appropriategear=j;
                    break;
                }
            }
            currentgear=appropriategear;

        }
        
    }
  int appropriategear;
  /// <summary>
  /// Receives only a loop index or its own value, so it stays within 0..6 if it starts there.
  /// </summary>
  public int currentgear;
  void OnGUI()//Ui to controll the car
  {
  
   // Sizes use integer division; at 1200×600, Accelarate sits at (800, 500), 120×60, and Brake at
   // (960, 500).
   if (GUI.Button(new Rect(Screen.width-Screen.width/3,Screen.height-Screen.height/6,Screen.width/10,Screen.height/10),"Accelarate"))
   {
  
  	// accelarate is only ever set true, so drive torque stays on after the first press.
  	accelarate=true;
   }
   
   if (GUI.Button(new Rect(Screen.width-Screen.width/5,Screen.height-Screen.height/6,Screen.width/10,Screen.height/10),"Brake"))
   {
  
  	brake=true;
   }
   
   
  
  }
  
}
