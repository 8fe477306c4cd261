/*
 * Each physics step turns touch flags from multitouchdemo into an accel value, pitch rotation,
 * dust effects, rider animations and automatic gear changes, then passes the result to
 * HandleMotor. Update handles keyboard shortcuts and sums the car's pitch change into
 * totalRotation. FixedUpdate turns each 340 degrees of that total into a counted back or front
 * flip with text and fireworks. Awake must run first: it parses the level number from the scene
 * name and finds the scene objects that the other methods use directly. Trigger zones start
 * coroutines that briefly raise static flags, show save-point text, or finish the level and store
 * the unlocked level count in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
public class JControlledCar : JCar
{
    public float accel;
    public float deAccel;
    private bool accelarate = false;
    private bool deAccelarate = false;
    private bool ltilt = false;
    private bool rtilt = false;
    private bool groundhit = false;
    public bool automatic = true;
    public float limitFallHeight = -15.0f;
    public float shiftDownRPM = 1500;
    public float shiftUpRPM = 2700;
    private int RTouchCount = 0;
    private int RRelCount = 0;
    private int LTouchCount = 0;
    private int LRelCount = 0;
    private bool LReleaseBool = false;
    private bool RReleaseBool = false;
    GameObject playerAnim;
    GameObject dustGO;
    GameObject dustGO1;
    GameObject dustGO2;
    GameObject dustGO3;
    public static GameObject flipEffect;
    void Update()
    {
        if (Input.GetKeyDown("page up"))
        {
            ShiftUp();
        }

        if (Input.GetKeyDown("page down"))
        {
            ShiftDown();
        }

        if (Input.GetKeyDown("g"))
        {
            automatic = !automatic;
        }

        if (Input.GetKeyDown("t"))
        {
            // Each t press cycles the drive type from Front to All to Back and back to Front.
            switch (wheelDrive)
            {
                case JWheelType.Front:
                    wheelDrive = JWheelType.All;
                    break;
                case JWheelType.Back:
                    wheelDrive = JWheelType.Front;
                    break;
                case JWheelType.All:
                    wheelDrive = JWheelType.Back;
                    break;
            }
            // Motor and brake torque are cleared on every wheel, so no wheel keeps a value set
            // under the previous drive type.
            foreach (WheelData wheel in wheels)
            {
                WheelCollider col = wheel.col;
                col.motorTorque = 0.0f;
                col.brakeTorque = 0.0f;
            }
        }

        // The forward vector is taken with x zeroed, and the angle from last frame's vector is
        // added to totalRotation. The sign of the cross product's x decides the direction, so one
        // pitch direction adds and the other subtracts. For example, 3 degrees a frame reaches 340
        // after about 114 frames.
        Vector3 newPoint = transform.TransformDirection (Vector3.forward);
        newPoint.x=0;

        float angle = Vector3.Angle (lastPoint,newPoint);
        if (Vector3.Cross (lastPoint,newPoint).x<0) {
            angle*=-1;
        }

        totalRotation+=angle;
        lastPoint = newPoint;

    }
    void Awake()
    {
        // Everything after the first ten characters of the scene name must parse as an integer, or
        // int.Parse throws and the rest of Awake does not run.
        levelName = Application.loadedLevelName;
		levelNumber = (int.Parse(levelName.Substring(10)));
		
        // Rotation is zeroed before lastPoint is read, so flip tracking starts from the unrotated
        // forward direction.
        transform.eulerAngles = new Vector3(0,0,0);
        // Each of these Find calls must succeed, because FixedUpdate, FlipEffect and the trigger
        // handlers use the results without checking them.
        playerAnim = GameObject.Find("charwithanim");
        playerAnim = GameObject.Find("charwithanim");
        dustGO = GameObject.Find("Particle SystemDust_F");
        dustGO1 = GameObject.Find("Particle SystemDust_R");
        dustGO2 = GameObject.Find("Particle SystemDust2_F");
        dustGO3 = GameObject.Find("Particle SystemDust2_R");
        lastPoint = transform.TransformDirection (Vector3.forward);
        lastPoint.y=0;
        
        tempRotVal = nrOfRotations;
        GameObject go = GameObject.Find("TextOnFlip");
        
        FlipText = go.guiText;
        FlipText.material.color = Color.yellow;
        flipEffect = GameObject.Find("FireWorks");
        GameObject go1 = GameObject.Find("savePointText");
        savePointText = go1.guiText;
        iscirclepoint=false;
        ispoint=false;
        destinationFlag = GameObject.Find("destinationFlag");
        pauseBg = GameObject.Find("pauseScreen").guiTexture;
        // The pause backdrop is sized to roughly half the screen in each direction. It stays
        // hidden until the pause button in OnGUI activates it.
        pauseBg.pixelInset = new Rect(0,0,Screen.width/1.9f,Screen.height/2f);
        pauseBg.gameObject.SetActive(false);
    }
    void FixedUpdate()
    {
		// currentlevel is parsed again from levelName on every physics step, using the same format
		// rule as Awake.
		currentlevel = (int.Parse(levelName.Substring(10)));
        // An extra downward force of half the body's weight is added each step, on top of any
        // gravity the rigidbody already receives.
        rigidbody.AddForce(Physics.gravity * rigidbody.mass/2f);
        accelarate = multitouchdemo.accelG;
        deAccelarate = multitouchdemo.deAccelG;
        ltilt = multitouchdemo.Left;
        rtilt = multitouchdemo.Right;
        groundhit = isgroundhit;
        float ptrotamount = 130f;
        float rotx = 0;
        // Input, effects and motor output run only when checkForActive is unset or active. The
        // fall and flip checks further down run in every case.
        if (checkForActive == null || checkForActive.active)
        {

            // Accelerating sets accel to 1. On the ground it also rotates the car by -1 degree
            // around x per physics step, which is not scaled by time.
            if (accelarate)
            {
                if(isgroundhit)
                {
                    transform.Rotate(-1,0,0);
                }
                else
                {

                }
                accel = 1;
            }
            
            // Braking is checked after accelerating, so when both are held accel ends at -1.
            if (deAccelarate)
            {
                if (isgroundhit)
                {
                    transform.Rotate(1, 0, 0);
                }
                else
                {

                }
                accel = -1;
            }
            else if (accel != 0f)
            {
                // accel decays geometrically toward 0 with no input, e.g. 1 -> 0.95 -> 0.9025, and
                // -1 -> -0.95 after the brake.
                float rate = (accel / 20f);
                accel -= rate;
            }
            
                // Dust emitters run only while on the ground and moving faster than 2 units per
                // second. In the air all four are switched off.
                if (groundhit)
                {
                
                    if (rigidbody.velocity.magnitude > 2)
                        dustGO.particleSystem.enableEmission = true;
                    else
                        dustGO.particleSystem.enableEmission = false;
                
                    if (rigidbody.velocity.magnitude > 2)
                        dustGO1.particleSystem.enableEmission = true;
                    else
                        dustGO1.particleSystem.enableEmission = false;
                
                    if (rigidbody.velocity.magnitude > 2)
                        dustGO2.particleSystem.enableEmission = true;
                    else
                        dustGO2.particleSystem.enableEmission = false;

                    if (rigidbody.velocity.magnitude > 2)
                        dustGO3.particleSystem.enableEmission = true;
                    else
                        dustGO3.particleSystem.enableEmission = false;
                }
                else
                {
                    dustGO.particleSystem.enableEmission = false;
                    dustGO1.particleSystem.enableEmission = false;
                    dustGO2.particleSystem.enableEmission = false;
                    dustGO3.particleSystem.enableEmission = false;
                }

                // Left tilt rotates at 130 degrees per second in the air but only 30 on the
                // ground. LTouchCount counts held steps, so CharAnim_Back plays on the first step
                // only. After release, LRelCount lets CharAnim_Back2 play once, and only if a
                // press has happened before.
                if (ltilt)
                {
                    if(!isgroundhit)
                        transform.Rotate(-ptrotamount * Time.deltaTime,0,0);
                    else
                        transform.Rotate(-30 * Time.deltaTime, 0, 0);
                    LRelCount = 0;
                    LTouchCount = LTouchCount + 1;
                    if (LTouchCount == 1)
                    {
                        playerAnim.animation.Play("CharAnim_Back");
                        LReleaseBool = true;
                    }
                }
                else if (LReleaseBool)
                {
                    LTouchCount = 0;
                    LRelCount = LRelCount + 1;
                    if (LRelCount == 1)
                        playerAnim.animation.Play("CharAnim_Back2");
                }
                
                // Right tilt mirrors the left branch with the opposite rotation and the Front
                // animations.
                if (rtilt)
                {
                    if (!isgroundhit)
                        transform.Rotate(ptrotamount * Time.deltaTime, 0, 0);
                    else
                        transform.Rotate(30 * Time.deltaTime, 0, 0);
                    RRelCount = 0;
                    RTouchCount = RTouchCount + 1;
                    if (RTouchCount == 1)
                    {
                        playerAnim.animation.Play("CharAnim_Front");
                    }
                    RReleaseBool = true;
                }
                else if (RReleaseBool)
                {
                    RTouchCount = 0;
                    RRelCount = RRelCount + 1;
                    if (RRelCount == 1)
                        playerAnim.animation.Play("CharAnim_Front2");
                }
            
            // automatic transmission
            if (automatic && CurrentGear == 1 && accel < 0) // too slow, gear down
                ShiftDown();
            else if (automatic && CurrentGear == 0 && accel > 0) // if accelerating in neutral gear, gear up
                ShiftUp();
            else if (automatic && MotorRPM > shiftUpRPM && accel > 0) // engine reved out, gear up
                ShiftUp();
            else if (automatic && MotorRPM < shiftDownRPM && CurrentGear > 1) // engine lagging, gear down
                ShiftDown();

            // In gear 0 the sign flips, so a brake input of -1 reaches HandleMotor as +1; accel
            // itself keeps its sign.
            float motorAccel = accel;
            if (automatic && CurrentGear == 0)
            {
                motorAccel = -accel;
            }
           
           
            // rotx is always 0 here, so only the possibly sign-flipped accel varies. The automatic
            // shift rules above are tested in order, so at most one shift happens per step.
            HandleMotor(rotx, motorAccel);
        }
        // Falling below limitFallHeight reloads the current scene by name.
        if (transform.position.y < limitFallHeight)
            Application.LoadLevel(levelName);
        
		// A back flip counts once totalRotation drops below -340. For example, -350 / 340 is about
		// -1.03, which counts as one flip. The total is then reset to 0, dropping the extra 10
		// degrees. The front flip check below does the same for +340.
		if ((totalRotation / 340) < -1)
		{
		    totalRotation=0;
		    _Bflips += 1;
		    FlipEffect("Back Flip");
		}
		if ((totalRotation / 340) > 1)
		{
		    totalRotation=0;
		    _Fflips += 1;
		    FlipEffect("Front Flip");
		}
       
    }
    public int nrOfRotations
    {
        get {
            // The cast applies to totalRotation before the integer division. So 500.7 becomes 500
            // and yields 1, and negative totals truncate toward zero.
            return (int) totalRotation / 340;
        }
    }
    /// <summary>
    /// Two seconds after a flip, this clears the flip text and stops the fireworks that FlipEffect
    /// started.
    /// </summary>
    IEnumerator flipWait()
    {
        yield return new WaitForSeconds(2f);
        FlipText.text=string.Empty;
        flipEffect.particleSystem.enableEmission = false;
        flipEffect.particleSystem.Stop();
    }
    IEnumerator savePWait()
    {
        yield return new WaitForSeconds(2f);
        savePointText.text=string.Empty;
    }
    /// <summary>
    /// After one second, any level other than 10 raises the unlocked count to the next level. It
    /// writes to PlayerPrefs only when the stored value is lower, then loads LevelComplete. Level
    /// 10 loads gameWin instead.
    /// </summary>
    IEnumerator lCompleteWait()
    {
        yield return new WaitForSeconds(1f);
		print("levelNumber "+levelNumber);
		if(levelNumber != 10)
		{
			levelsUnlocked=levelNumber+1;
			// Saved for the level selects as well, never lowering a higher saved value.
			if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) < levelsUnlocked)
			{
				PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, levelsUnlocked);
				GSConfig.checkAchievments();
			}
            Application.LoadLevel("LevelComplete");
		}
		else
		{
            Application.LoadLevel("gameWin");
		}
	
		
    }
	/// <summary>
	/// Each trigger name is checked independently. Circle and active zones start three-second flag
	/// windows. Save points set a flag on camer and show "Save Point" for two seconds.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
        
        if (col.gameObject.name == "circle")
        {
            StartCoroutine(wait(3f));
        }
        if (col.gameObject.name == "active")
        {
            StartCoroutine(wait1(3f));
        }
        if (col.gameObject.name == "SavePoint")
        {
            camer.savePoint1 = true;
            savePointText.text = "Save Point";
            print(" check point saved");
            StartCoroutine(savePWait());
        }
        if (col.gameObject.name == "SavePoint2")
        {
            camer.savePoint2 = true;
            savePointText.text = "Save Point";
            // The save text fades out after one second and back in after two, while moving to y
            // 0.6 and then to 0.2.
            iTween.FadeTo(savePointText.gameObject, iTween.Hash("alpha",0, "time",1,"delay",1, "easetype", "easeOutQuint"));
            iTween.FadeTo(savePointText.gameObject, iTween.Hash("alpha",1, "time", 2, "delay",2f, "easetype", "easeincubic"));
            iTween.MoveTo(savePointText.gameObject, iTween.Hash("y", 0.6f, "time", 1, "delay",0.5f, "easetype", "easeOutQuint"));
            iTween.MoveTo(savePointText.gameObject, iTween.Hash("y", 0.2f, "time", 2, "delay", 1, "easetype", "easeincubic"));
            StartCoroutine(savePWait());
        }
		
		// Finishing counts only while the rider object still has a parent. totalSeconds is copied
		// from camer immediately, while the scene change waits one second.
		if(col.gameObject.name == "DestinationPoint" && playerAnim.transform.parent!= null)
		{
            StartCoroutine(lCompleteWait());
            totalSeconds = camer.roundedRestSeconds;
            print("TotalScore " + totalSeconds);
		}
	}
    /// <summary>
    /// This value is shared by all instances and starts at 1 until a completed level raises it.
    /// </summary>
    public static int levelsUnlocked = 1;
    
    /// <summary>
    /// Holds iscirclepoint true for the given seconds. Overlapping entries are not tracked
    /// separately: entering at 0s and again at 2s still clears the flag at 3s.
    /// </summary>
    IEnumerator wait(float seconds)
    {
        iscirclepoint = true;
        yield return new WaitForSeconds(seconds);
        iscirclepoint = false;
    }
    /// <summary>
    /// Same timing as wait, but for ispoint.
    /// </summary>
    IEnumerator wait1(float seconds)
    {
        ispoint = true;
        yield return new WaitForSeconds(seconds);
        ispoint = false;
    }
    /// <summary>
    /// Returns true only when each digit is strictly greater than the one before it, starting from
    /// '0'. So 1357 gives true, while 1337, 102, 0 and any negative number give false.
    /// </summary>
    private bool IsIncreasing(int number)
	{
		string text = number.ToString();
	
		char last = '0';
		foreach (char c in text)
		{
			if (c <= last)
				return false;
			last = c;
		}
		return true;
	}

    /// <summary>
    /// Emission is always enabled, but the particles play, move to the car and show the text only
    /// while the rider has a parent. The text fades out after 0.5 seconds and back in after 2, and
    /// flipWait clears it.
    /// </summary>
    private void FlipEffect(string  str)
    {
        tempRotVal = nrOfRotations;
        flipEffect.particleSystem.enableEmission = true;
        if (playerAnim.transform.parent != null)
        {
            flipEffect.particleSystem.Play();
            flipEffect.particleSystem.transform.position = transform.position;
            FlipText.text = str;
        }
        iTween.FadeTo(FlipText.gameObject, iTween.Hash("alpha", 0, "time", 1,  "delay", 0.5f, "easetype", "easeincubic"));
        iTween.FadeTo(FlipText.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", 2f, "easetype", "easeincubic"));
        StartCoroutine(flipWait());
    }
    public static bool ispoint;
    public static bool levelcompletecheck;
    public static int currentlevel;
    public static string levelName;
    /// <summary>
    /// FlipText and flipEffect are static, so all instances share whatever the most recent Awake
    /// found.
    /// </summary>
    public static GUIText FlipText;
    private GUIText savePointText;
    private GameObject destinationFlag;
    private GUITexture pauseBg;
    private int _Bflips = 0;
    private int _Fflips = 0;
    public static int levelNumber;
    private Vector3  lastPoint;
    private float totalRotation;
    private bool checkOnce;
    private int flipCount;
    private int tempRotVal;
    public static int totalSeconds;
	public static bool iscirclepoint;
    public Font myFont;
    public static bool gamePause = false;
    private Vector3 pausePos = new Vector3(0.09f, 0.58f, 1);
    public GUIStyle pauseStyle;
    public static bool soundMutePause=false;
    void OnMouseDown()
    {
        print("mousejsafjsfdk");
    }
    /// <summary>
    /// The pause button is drawn 80 pixels from the right edge only while the game is not paused.
    /// Pressing it freezes time with timeScale 0 and shows the pause backdrop.
    /// </summary>
    void OnGUI()
    {
        
        
        GUIStyle pauseLevel = new GUIStyle();
        pauseLevel.font = myFont;
        pauseLevel.normal.textColor = Color.black;
        pauseLevel.fontSize = 20;
        if (!gamePause)
        {
            if (GUI.Button(new Rect(Screen.width - 80, 20, 50, 50), string.Empty,pauseStyle))
            {
                gamePause = true;
                Time.timeScale = 0;
                pauseBg.gameObject.SetActive(true);
            }
        }
        
    }
}
