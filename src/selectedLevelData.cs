/*
 * Runs the level-select screen. On Start it reads the unlocked-level count from PlayerPrefs and
 * shows or hides a lock object for each of levels 2 to 10. On each left click it raycasts from the
 * main camera. If the hit object's name matches a level and that level's lock is inactive, it
 * stores the scene name in Loading.levelName and loads "LoadingScene". The lock fields are filled
 * only in checkLevelStatus, so Update depends on Start having run first.
 */
using UnityEngine;

public class selectedLevelData : MonoBehaviour
{
	
	public static string selectedlevel;
	
	RaycastHit hit = new RaycastHit();//create a hit variable to test what is being collided with
	Ray ray = new Ray();
	/// <summary>
	/// Padlock objects "lock2" to "lock10", looked up once in checkLevelStatus; an inactive lock
	/// means that level is unlocked.
	/// </summary>
	private GameObject lockTex2;
	private GameObject lockTex3;
	private GameObject lockTex4;
	private GameObject lockTex5;
	private GameObject lockTex6;
	private GameObject lockTex7;
	private GameObject lockTex8;
	private GameObject lockTex9;
	private GameObject lockTex10;
	/// <summary>
	/// Start runs before the first Update, so the lock fields are set before any click is handled.
	/// </summary>
	void Start () 
	{
		checkLevelStatus();
	}
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);//creat the ray where ever i'll touch
			
			// Colliders farther than 100 units from the camera are ignored, so level buttons must
			// sit within that distance.
			if(Physics.Raycast(ray,out hit,100.0f))//if the raycast touching anythings in the rang of 100f
			{
				// Level 1 has no lock check and always loads.
				if(hit.transform.name == "level1")//check if the name of the touched object is "level1" 
						{
							Loading.levelName = "MR3DLevel-1";
							Application.LoadLevel("LoadingScene");//load the loading scene
						}
				
				if(hit.transform.name == "level2")
				{
					// Unity's implicit bool test on a GameObject is false for null or destroyed
					// objects, so a missing lock keeps the level closed rather than opening it.
					if (lockTex2 && !lockTex2.activeInHierarchy)//if the lock image is not active  
						{
							Loading.levelName = "MR3DLevel-2";
							Application.LoadLevel("LoadingScene");
						}
				}
				if(hit.transform.name == "level3")
				{
					if (lockTex3 && !lockTex3.activeInHierarchy)
						{
							Loading.levelName = "MR3DLevel-3";
							Application.LoadLevel("LoadingScene");
						}
				}
				if(hit.transform.name == "level4")
				{
					if (lockTex4 && !lockTex4.activeInHierarchy)
						{
							Loading.levelName = "MR3DLevel-4";
							Application.LoadLevel("LoadingScene");
						}
				}
				if(hit.transform.name == "level5")
				{
					if (lockTex5 && !lockTex5.activeInHierarchy)
						{
							Loading.levelName = "MR3DLevel-5";
							Application.LoadLevel("LoadingScene");
						}
				}
				if(hit.transform.name == "level6")
				{
					if (lockTex6 && !lockTex6.activeInHierarchy)
						{
							Loading.levelName = "MR3DLevel-6";
							Application.LoadLevel("LoadingScene");
						}
				}
				if(hit.transform.name == "level7")
				{
					if (lockTex7 && !lockTex7.activeInHierarchy)
						{
							Loading.levelName = "MR3DLevel-7";
							Application.LoadLevel("LoadingScene");
						}
				}
				if(hit.transform.name == "level8")
				{
					if (lockTex8 && !lockTex8.activeInHierarchy)
						{
							Loading.levelName = "MR3DLevel-8";
							Application.LoadLevel("LoadingScene");
						}
				}
				if(hit.transform.name == "level9")
				{
					if (lockTex9 && !lockTex9.activeInHierarchy)
						{
							Loading.levelName = "MR3DLevel-9";
							Application.LoadLevel("LoadingScene");
						}
				}
				if(hit.transform.name == "level10")
				{
					if (lockTex10 && !lockTex10.activeInHierarchy)
						{
							Loading.levelName = "MR3DLevel-10";
							Application.LoadLevel("LoadingScene");
						}
				}
			}
		}

	}
	
	private void checkLevelStatus()
	{
		// GetInt returns 0 when the key was never saved, so on a first run every lock is shown.
		// For example, a stored 4 hides lock2 to lock4 and shows lock5 to lock10.
		int levelsUnlocked = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);
		// The lookup has to come before SetActive(false), because GameObject.Find does not return
		// inactive objects.
		lockTex2 = GameObject.Find("lock2");
		if(levelsUnlocked >= 2)
		lockTex2.SetActive( false); 
		else
		lockTex2.SetActive(true); 
		
		lockTex3 = GameObject.Find("lock3");
		if(levelsUnlocked >= 3)
		lockTex3.SetActive( false); 
		else
		lockTex3.SetActive(true); 
		
		lockTex4 = GameObject.Find("lock4");
		if(levelsUnlocked >= 4)
		lockTex4.SetActive( false); 
		else
		lockTex4.SetActive(true); 
		
		lockTex5 = GameObject.Find("lock5");
		if(levelsUnlocked >= 5)
		lockTex5.SetActive( false); 
		else
		lockTex5.SetActive(true); 
		
		lockTex6 = GameObject.Find("lock6");
		if(levelsUnlocked >= 6)
		lockTex6.SetActive( false); 
		else
		lockTex6.SetActive(true); 
		
		lockTex7 = GameObject.Find("lock7");
		if(levelsUnlocked >= 7)
		lockTex7.SetActive( false); 
		else
		lockTex7.SetActive(true); 
		
		lockTex8 = GameObject.Find("lock8");
		if(levelsUnlocked >= 8)
		lockTex8.SetActive( false); 
		else
		lockTex8.SetActive(true); 
		
		lockTex9 = GameObject.Find("lock9");
		if(levelsUnlocked >= 9)
		lockTex9.SetActive( false); 
		else
		lockTex9.SetActive(true); 
		
		lockTex10 = GameObject.Find("lock10");
		if(levelsUnlocked >= 10)
		lockTex10.SetActive( false); 
		else
		lockTex10.SetActive(true); 
		
	}
	
}
