/*
 * Drives a level-select screen. Start sizes the home button, collects the Level1 to Level10
 * objects and hides the lock markers that the saved unlock count allows. On each mouse press,
 * Update raycasts into the scene. If the hit object is an unlocked level, that level loads through
 * the loading scene; a press on the home button returns to the menu. OnGUI draws next and previous
 * buttons that slide the Levels strip sideways by a fixed step, tracked in clickCount.
 */
using UnityEngine;
using System.Collections;

public class Levels : MonoBehaviour {

	public static int currentlevel =1;
	float zval;
	float xval;
	float xdashval;
	float ydashval;
	float buttonwidth;
	float buttonheight;
	float pageres;
	float minscreen;
	public bool unlock;
	GUITexture title;
	int levelcompletecheck1;

	void xfun(float buttonwidth,float buttonheight)
	{
		xval=buttonwidth/buttonheight;
	}

	void xdashfun(float buttonwidth,float pageres ,float minscreen)
	{
		xdashval=buttonwidth*minscreen/pageres;
	}

	void ydashfun(float minscreen ,float xdashval)
	{
		ydashval=minscreen/xdashval;
	}

	void zfun()
	{
		zval=xval*ydashval;
	}

	/// <summary>
	/// Chains the helpers so each reads the field the previous one set; width 128, height 64,
	/// pageres 1280 and minscreen 480 give xval 2, xdashval 48, ydashval 10 and zval 20, so zval
	/// reduces to pageres divided by height.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight,float pageres, float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres ,minscreen);
		ydashfun(minscreen ,xdashval);
		zfun();
	}


	GUITexture backBtn;
	GUITexture bg;
	GUITexture innerbg;
	GameObject levels;
	GUITexture homebtn;
	GameObject levelnames;
	GameObject level1;
	GameObject level2;
	GameObject level3;
	GameObject level4;
	GameObject level5;
	GameObject level6;
	GameObject level7;
	GameObject level8;
	GameObject level9;
	GameObject level10;
	GameObject levelname1;
	GameObject levelname2;
	GameObject levelname3;
	GameObject levelname4;
	GameObject levelname5;
	GameObject levelname6;
	GameObject levelname7;
	GameObject levelname8;
	GameObject levelname9;
	GameObject levelname10;

	GameObject[] golevels = new GameObject[10];
	GameObject[] levelnames1 = new GameObject[10];

	/// <summary>
	/// Horizontal distance, in world units, that the Levels strip moves per page step.
	/// </summary>
	float increase=35;
	/// <summary>
	/// Number of steps the strip has been moved left; OnGUI keeps it between 0 and totallevels
	/// minus 1.
	/// </summary>
	private int clickCount;

	private float currentClickCount = -1;

	public string selectedCar;

	public static string levelname ;

	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();

	public Color selectedOverColor;
	public GUIStyle prev;
	public GUIStyle next;

	GameObject []starAchieved = new GameObject[10];

	int totallevels=4;

	float [] num = new float[4];
	bool clickable=true;

	void Start()
	{
		homebtn=(GameObject.Find("home")).guiTexture;
		// Resizes the home button inset from values computed by guiControl, using both as divisors
		// of the screen width so the button scales with it.
		guiControl.buttoncalculations(homebtn.gameObject.guiTexture.pixelInset.width, homebtn.gameObject.guiTexture.pixelInset.height, 1280, 480);	
		homebtn.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
		
		levels = GameObject.Find("Levels");
		
		// Fills golevels so index 0 holds Level1 and index 9 holds Level10; a missing object
		// leaves null in its slot.
		for(int a = 1; a<11; a++)
		{
			string t = "Level"+a;
			print(t);
			 GameObject go = GameObject.Find(t);
			golevels[a-1] = go;
		}
		checklocks();
	}

	void Update()
	{

		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);	
		}		
		
	}

	void loadGame(string levelName)
	{

		// Both names are static, so they survive the scene change and the loading scene can read
		// which level to load.
		levelname=levelName;
		Loading.levelName=levelName;
		Application.LoadLevel("LoadingScene");
	}
	void MovementControl (Vector2 position)
	{	ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit))
		{
			print("::::"+hit.transform.name);

			// Level1 needs no unlock check; each other level N loads only when the saved unlock
			// count is at least N, and PlayerPrefs.GetInt returns 0 for an absent key, which
			// leaves only Level1 open.
			if(hit.transform.name == "Level1")
			{	
				loadGame("Level1");
			}
			if(hit.transform.name == "Level2" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 2)
			{	
				loadGame("Level2");
			}
			if(hit.transform.name == "Level3" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 3)
			{	
				loadGame("Level3");
			}
			if(hit.transform.name == "Level4" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 4)
			{	
				loadGame("Level4");
			}
			if(hit.transform.name == "Level5" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 5)
			{	
				loadGame("Level5");
			}
			if(hit.transform.name == "Level6" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 6)
			{	
				loadGame("Level6");
			}
			if(hit.transform.name == "Level7" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 7)
			{	
				loadGame("Level7");
			}
			if(hit.transform.name == "Level8" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 8)
			{	
				loadGame("Level8");
			}
			if(hit.transform.name == "Level9" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 9)
			{
				loadGame("Level9");
			}
			if(hit.transform.name == "Level10" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 10)
			{	
				loadGame("Level10");
			}
		}

		// GetScreenRect is in screen pixels, the same space as Input.mousePosition, so the click
		// point is tested directly.
		if(homebtn.GetScreenRect().Contains(position)) 
		{
			// menu
			print("menu");
			Application.LoadLevel("Menu");				
		} 


	}
	/// <summary>
	/// Lock object N hides once the unlock count reaches N, so a count of 4 hides lock2 to lock4
	/// and leaves lock5 to lock10; each lock object must exist in the scene, since every found
	/// reference is dereferenced.
	/// </summary>
	void checklocks()
	{
		GameObject l1 = GameObject.Find("lock2");
		GameObject l2 = GameObject.Find("lock3");
		GameObject l3 = GameObject.Find("lock4");
		GameObject l4 = GameObject.Find("lock5");
		
		GameObject l5 = GameObject.Find("lock6");
		GameObject l6 = GameObject.Find("lock7");
		GameObject l7 = GameObject.Find("lock8");
		GameObject l8 = GameObject.Find("lock9");
		
		GameObject l9 = GameObject.Find("lock10");
		print(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) + " leveeee");
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 2)
		{
			l1.gameObject.SetActive(false);	
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 3)
		{
			l2.gameObject.SetActive(false);	
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 4)
		{
			l3.gameObject.SetActive(false);	
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 5)
		{
			l4.gameObject.SetActive(false);	
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 6)
		{
			l5.gameObject.SetActive(false);	
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 7)
		{
			l6.gameObject.SetActive(false);	
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 8)
		{
			l7.gameObject.SetActive(false);	
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 9)
		{
			l8.gameObject.SetActive(false);	
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 10)
		{
			l9.gameObject.SetActive(false);	
		}
	}
	void OnGUI()
	{
		// Next is drawn only while clickCount is below 3 (totallevels 4 minus 1), so the strip
		// moves at most three steps, to x -105 with increase 35.
		if(clickCount < totallevels -1 && GUI.Button(new Rect(Screen.width / 1.18f, Screen.height / 2.4f, Screen.width/7, Screen.width/7), "", next))
		{
			clickCount++;
			// When the strip is still at x 0, the count is forced to 1, so the first step always
			// lands at -35.
			if(levels.transform.position.x == 0)
			{
				clickCount=1;
			}
			
			if(levels.transform.position.x != -300f )
			{
				
				iTween.MoveTo(levels, iTween.Hash("x", clickCount* -increase,"time",.5f));
			}
			
		}
		
		// Prev steps back toward 0: at count 0 the strip returns to x 0; otherwise it moves one
		// step right from its current position.
		if(clickCount > 0 && GUI.Button(new Rect(Screen.width /40f, Screen.height / 2.4f, Screen.width/7, Screen.width/7), "\t", prev))
		{
			if(levels.transform.position.x != 0)
			{ 
				clickCount--;
				
				if(clickCount <1)
				{
					iTween.MoveTo(levels, iTween.Hash("x", clickCount*increase,"time",.5));	
				}
				
				else
				{
					iTween.MoveTo(levels, iTween.Hash("x", (levels.transform.position.x + increase),"time",.5f));	
				}
			}
		}
	}

	System.Collections.IEnumerator makebuttonWork()
	{
		yield return new WaitForSeconds(.5f);
		
		clickable=true;
	}
}
