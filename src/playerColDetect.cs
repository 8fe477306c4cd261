/*
 * Watches for the player being hit from above by casting short upward rays every frame. On the
 * first hit the character model gets a Rigidbody, is pushed by an explosion force and detached,
 * any running flip effect is cleared, and a two-second countdown starts. When the countdown runs
 * out, the level named by camer.LevelName is reloaded. levelnotFailed makes the hit reaction run
 * only once, and tempLevelFailed starts the countdown.
 */
using UnityEngine;
using System.Collections;

public class playerColDetect : MonoBehaviour {
	Vector3 tempPos = new Vector3(1,0,0);
	GameObject playerAnim;
	private bool levelnotFailed = true;
    private bool showButons;
    private bool levelFailedAlready;
    private bool tempLevelFailed;
    public string levelName;
    /// <summary>
    /// Seconds left before the reload once a failure is seen.
    /// </summary>
    private float count = 2f;

void Start () {
		playerAnim = GameObject.Find ("charwithanim");
        // Read once here, so camer.LevelName has to be set before this component starts.
        levelName = camer.LevelName;
    }

    void OnTriggerEnter(Collider col)
    {
    }

    void OnCollisionEnter(Collision colls)
    {
    }

    void Update () {
		
		Vector3 ray1 = transform.position - tempPos;
		Vector3 ray2 = transform.position;
		Vector3 ray3 = transform.position;
		ray2.x+= .01f;
		// The second and third rays start 0.01 units to the right and 1.5 units to the left of
		// this object.
		ray3.x-= 1.5f;

		RaycastHit _hit;
		
		if (levelnotFailed){
			
			Debug.DrawRay (new Vector3(ray1.x,ray1.y,ray1.z), transform.up, Color.green);	
			// Only a hit within 1 unit along transform.up counts.
			if (Physics.Raycast(ray1, (transform.up) * 5, out _hit, 1)) {
				Debug.DrawRay (transform.position, transform.forward, Color.red);	
				
				playerAnim.AddComponent<Rigidbody>();
				playerAnim.animation.Play ("CharAnim_Falling");								
				playerAnim.rigidbody.AddExplosionForce (10.0F, transform.position, 10.0F);
				// Detaching lets the falling model move on its own, apart from this object's
				// transform.
				playerAnim.transform.parent =null;
				
				if (JControlledCar.flipEffect.particleSystem.isPlaying) {
					JControlledCar.flipEffect.SetActive (false);
					JControlledCar.flipEffect.particleSystem.Stop (); 
					JControlledCar.FlipText.text= string.Empty;
				}
                tempLevelFailed = true;
					// Clearing this turns off all three raycasts for the rest of the scene.
					levelnotFailed = false;
				}
			
			// next ray
			Debug.DrawRay (ray2, transform.up,Color.green);	
			if (Physics.Raycast(ray2, transform.up,out _hit, 1)) {
				
				
				
			}
			
			// next ray
			Debug.DrawRay (ray3, transform.up,Color.green);	
			if (Physics.Raycast(ray3, transform.up,out _hit, 1)) {
			}
		}
        
        if (tempLevelFailed)
        { 
            count -= Time.deltaTime;
		    print ("count"+count);
            // At 60 frames per second the 2-second countdown lasts about 120 frames.
            if (count <= 0)
            {
                levelFailedAlready = true;
                Application.LoadLevel(levelName);
            }
        }

    }
    /// <summary>
    /// One step of the same countdown; each call subtracts one frame's deltaTime.
    /// </summary>
    void WaitForLevelFail() {
        
            count -= Time.deltaTime;
            print("count" + count);
            if (count <= 0)
            {
                levelFailedAlready = true;
                Application.LoadLevel(levelName);
            }
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so it does not advance while Time.timeScale is 0.
    /// </summary>
    IEnumerator MyMethod()
    {
        yield return new WaitForSeconds(2f);
        levelFailedAlready = true;
        Application.LoadLevel(levelName);
    }


    void OnGUI() {
            if (showButons)
            {
                if (GUI.Button(new Rect(Screen.width / 2, Screen.height / 2, 100, 50), "Replay"))
                {
                    showButons = false;
                    Application.LoadLevel(levelName);
                    // Restores normal speed for the reloaded scene.
                    Time.timeScale = 1;
                }
            }

    }

}
