/*
 * Drives a Unity vehicle made of several rigidbodies. Start keeps only the non-kinematic bodies in
 * the hierarchy and applies centre-of-mass and spin limits. Update uses a downward raycast to
 * decide whether the vehicle is grounded and handles a static reset flag that moves it to the
 * object named "StartingPos". SetTorque pushes body velocities directly while grounded and stores
 * a torque value, which FixedUpdate then passes to each wheel before it clamps every body's speed.
 * Wheels come from a Vehicle2DParts component that is fetched lazily.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
[RequireComponent(typeof (Rigidbody))]
public class Vehicle2D : MonoBehaviour {

    public Transform COM;

    private Rigidbody _physics;

    public float maxSpeed = 13;
    public float maxWheelsRotationSpeed = 40;

    public float maxAngularVelocity = 2;

    public float tiltPower;
    public float torque;
    protected float _currentTorgue;
    private float _speed;
    protected Vehicle2DParts _parts;
    protected Rigidbody[] rigidbodys;
    private Transform _serviceTransfrom;
    private Vehicle2DModelStats _modelStats;
	
	public float initialVelo = 1f;
	private bool prevInput;
	
	/// <summary>
	/// Static, so any code can set it, and the first vehicle whose Update sees it true teleports
	/// and clears it.
	/// </summary>
	public static bool reset = false;
	
	protected bool isTouchingGround =true;
	
	private GameObject checkpoint;

    public virtual void Awake () {
        
    }

    // Use this for initialization
    public virtual void Start () {
		
		checkpoint = GameObject.Find("StartingPos");
		reset = false;
		
		List<Rigidbody> _bodys = new List<Rigidbody>();
        rigidbodys = GetComponentsInChildren<Rigidbody>();
        foreach(Rigidbody _body in rigidbodys) {
            if (_body.isKinematic) {
                continue;
            }
            _bodys.Add(_body);
        }
        // Only non-kinematic bodies are kept, so velocity pushes and clamping leave kinematic
        // bodies alone.
        rigidbodys = _bodys.ToArray();

        // Needs COM assigned and a Vehicle2DParts component present, or these lookups fail.
        ApplayLimitations();
    }

    public virtual void FixedUpdate() {
        // Wheels receive the torque stored by the most recent SetTorque call.
        foreach (Wheel2D wheel in parts.wheels) {
            wheel.SetTorgue(_currentTorgue);
        }
        CalmSpeed();
        // Sampled after clamping, this root x velocity is what SetTorque compares against
        // maxSpeed.
        _speed = rigidbody.velocity.x;
    }
	
	/// <summary>
	/// Boost window: refilled to timeForStopInput whenever the input direction flips, and drained
	/// by 0.1 per body on each grounded SetTorque call.
	/// </summary>
	private float time = 1f;
	private float timeForStopInput = 1f;
	public virtual void Update() {
		checkGroundCollision();
		
		if (reset) {
			
			transform.position = checkpoint.transform.position;
		
			transform.eulerAngles = new Vector3(0,0,0);
			rigidbody.velocity  = Vector3.zero;
			reset = false;
		}
	}

    public void SetTorque(float power) {
		if (isTouchingGround) {
			
			// prevInput true means the last direction was negative. For example, going from -1 to
			// 1 sets it false and refills time to 1.
			if (power > 0 && prevInput) {
				prevInput = false;
				time = timeForStopInput;
			} else if (power < 0 && !prevInput) {
				prevInput = true;
				time = timeForStopInput;
			}
			
			foreach (Rigidbody _body in rigidbodys) {
				
				// With one body and timeForStopInput 1, the window lasts about ten calls. With
				// three bodies it drains three times as fast.
				if (time > 0 ) {
					time = time - 0.1f;
				}
				
				if (power > 0) {
					
					// Below maxSpeed/6 (about 2.17 with the default 13), a fixed initialVelo is
					// added. Above it, while time is positive, the current speed is added, roughly
					// doubling x velocity until CalmSpeed clamps it.
					if (_speed < maxSpeed/6 ) {			
						print("Increasing velocity");
						_body.velocity = _body.velocity + new Vector3(initialVelo, 0, 0);
					} else if (time > 0) {
						print("Increasing velocity");
						_body.velocity = _body.velocity + new Vector3(_speed, 0, 0);
					}
					
				} else if (power < 0) {
	
					// Reverse compares the absolute speed, so it also works while moving left.
					if (Mathf.Abs(_speed) < maxSpeed/6) {
						print("Decreasing velocity");
						_body.velocity = _body.velocity + new Vector3(-initialVelo, 0, 0);
					} else if (time > 0) {
						print("Decreasing velocity");
						_body.velocity = _body.velocity + new Vector3(-Mathf.Abs(_speed), 0, 0);
					}
					
				} else if (power == 0) {
					
					if (_body.velocity.magnitude > 0f) {
					
						// Coasting subtracts a fifteenth of the speed on each call. At speed 6
						// that is 0.4 per body, which slows motion in either direction.
						_body.velocity = _body.velocity +  new Vector3(-_speed/15, 0, 0);
					}

				}

			}
			
		}
        // Stored even when airborne, so wheels keep turning without ground contact.
        _currentTorgue = power * torque;
    }

    public void SetTilt(float power) {
        // Rotates around -z, so positive power tilts clockwise when viewed from the default camera
        // side.
        rigidbody.AddTorque(Vector3.back * tiltPower * power);

    }
                            	

    public void CalmSpeed() {
        foreach (Rigidbody _body in rigidbodys) {
            // Clamps the whole velocity vector, so fast falls are limited too.
            _body.velocity = Vector3.ClampMagnitude(_body.velocity, maxSpeed);
        }
    }

    public void StepOnBrake() {
        foreach (Wheel2D wheel in parts.wheels) {
            wheel.Lock();
        }
    }

    public void ReleaseWheels() {
        foreach (Wheel2D wheel in parts.wheels) {
            wheel.Release();
        }
    }

    protected virtual void ApplayLimitations() {
        physics.centerOfMass = COM.localPosition;
        physics.maxAngularVelocity = maxAngularVelocity;
        foreach (Wheel2D wheel in parts.wheels) {
            wheel.physics.maxAngularVelocity = maxWheelsRotationSpeed;
        }
    }
	
	protected virtual void checkGroundCollision() {
		
		// Gravity is global, so the grounded state of this vehicle changes it for the whole scene.
		if(Physics.Raycast(transform.position, Vector3.down, 5)) {
			
			isTouchingGround = true;
			Physics.gravity = new Vector3(0,-10, 0);
		} else {
			isTouchingGround = false;
			Physics.gravity = new Vector3(0, -50, 0);
		}
		
	}

    public Rigidbody physics {
        get {
            if (_physics == null) {
                _physics = gameObject.GetComponent<Rigidbody>();
            }
            return _physics;
        }
    }



    public Vehicle2DModelStats modelStats {
        get {
            if (_modelStats == null) {
                _modelStats = new Vehicle2DModelStats(this);
            }
            return _modelStats;
        }
    }

    public float mass {
        get { return physics.mass; }
        set { physics.mass = value; }
    }

    public float drag {
        get { return physics.drag; }
        set { physics.drag = value; }
    }

    public float angularDrag {
        get { return physics.angularDrag; }
        set { physics.angularDrag = value; }
    }

    public Vector2 centerOfMass {
        // Only the COM transform is moved. The rigidbody's centre of mass updates only when
        // ApplayLimitations runs again.
        get { return new Vector2(COM.transform.localPosition.x, COM.transform.localPosition.y); }
        set {
            Vector3 _pos = COM.transform.localPosition;
            _pos.x = value.x;
            _pos.y = value.y;
            COM.transform.localPosition = _pos;
        }
    }

    public Vehicle2DParts parts {
        get { 
            if (_parts == null) {
                _parts = GetComponent<Vehicle2DParts>();
            }

            return _parts;
        }
    }

    public Transform serviceTransfrom {
        get {
            if (_serviceTransfrom == null) {
                _serviceTransfrom = transform.FindChild("Service");

                if (_serviceTransfrom == null) {
                    // If there is no Service child, one is created at the vehicle's origin.
                    _serviceTransfrom = new GameObject("Service").GetComponent<Transform>();
                    _serviceTransfrom.parent = gameObject.transform;
                    _serviceTransfrom.localScale = Vector3.one;
                    _serviceTransfrom.localPosition = Vector3.zero;

                }
            }

            return _serviceTransfrom; 
        }
    }

    
    public bool serviceOjectRenderer {
        // The getter reports only COM's renderer, while the setter toggles every renderer under
        // the Service transform.
        get { return COM.renderer.enabled; }
        set {
            Renderer[] _renderers = serviceTransfrom.GetComponentsInChildren<Renderer>();
            foreach (Renderer _renderer in _renderers) {
                _renderer.enabled = value;
            }
        }
    }

    public float currentTorgue {
        get { return _currentTorgue; }
    }

    public float speed {
        get { return _speed; }
    }

}
