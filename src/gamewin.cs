/*
 * Builds and animates the end-of-level screen. Start looks up each scene GUITexture by name, sizes
 * it against a 1280 by 480 reference, parks the buttons off-screen and uses iTween with staggered
 * delays to slide, scale and fade them into place. showRating, called last from Start, turns the
 * finish time read from camer into a level score of 200, 500 or 1000, reveals one to three stars
 * to match and adds the score to the running total kept in PlayerPrefs. OnGUI draws the two
 * numbers after a three-second wait, and Update passes each left click to loadonclick, which picks
 * the next scene from the button under the click.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the level-complete screen. Its private fields are filled by name lookups in Start, so this
/// component only works in a scene that contains every named texture.
/// </summary>
public class gamewin : MonoBehaviour {
	private GUITexture Lcombg;
	private GUITexture Lcombg1;

	private GUITexture lBoard;
	private GUITexture google;
	private GUITexture achivements;
	private GUITexture playBtn;
	private GUITexture mGamesBtn;
	private GUITexture ShareonFB;

	private GUITexture LCscore;
	private GUITexture LCtotalscore;

	private GUITexture replaybtn;
	private GUITexture Homebtn;
	private GUITexture Stars;
	private GUITexture sqbox;
	private GUITexture starbox;

	private GUITexture title;

	private GUITexture starbox1;
	private GUITexture starbox2;
	private GUITexture starbox3;
	private GUITexture lcstar1;
	private GUITexture lcstar2;
	private GUITexture lcstar3;
    
	private GUITexture scoretext;
	private GUITexture Totaltext;
	int increment = 0;

	public static string nextLevel;
	
	//Animation Positions
	private Vector3 _inhomePos = new Vector3(-1f,0.05f,1);
	/// <summary>
	/// Start positions are in viewport units and sit outside the visible 0 to 1 range. The
	/// left-hand buttons start at x = -1, and the leaderboard, achievements and Google buttons
	/// start exactly one unit right of their targets (1.91 against 0.91), so each slide covers one
	/// screen width.
	/// </summary>
	private Vector3 _inplayBtnPos = new Vector3(-1f,0.05f,1);
	private Vector3 _inreplaybtnPos = new Vector3(-1f,0.05f,1);
	private Vector3 _inmGamesBtnPos = new Vector3(-1f,0.05f,1);
	private Vector3 _inShareonFBPos = new Vector3(-1f,0.85f,1);
	
	private Vector3 _inlBoardpos = new Vector3(1.91f,0.07f,1);
	private Vector3 _inachivementspos = new Vector3(1.83f,0.07f,1);
	private Vector3 _ingooglepos = new Vector3(1.825f,0.175f,1);
	


	/// <summary>
	/// Final positions that the iTween moves head for. The z value orders overlapping GUI textures,
	/// so the score images at z = 2 draw above the buttons at 1 and the title at 0.
	/// </summary>
	private Vector3 titlePos    		= new Vector3(0.06f,0.7f,0);
	private Vector3 homePos 	    	= new Vector3(0.035f,0.05f,1); 
	private Vector3 playBtnPos   	    = new Vector3(0.22f,0.05f,1);
	private Vector3 replaybtnPos    	= new Vector3(0.395f,0.05f,1);
	private Vector3 mGamesBtnPos        = new Vector3(0.565f,0.05f,1);
	private Vector3 _lBoardpos   		= new Vector3(0.91f,0.07f,1);//score tab
	private Vector3 _achivementspos  	= new Vector3(0.83f,0.07f,1);
	private Vector3 _googlepos   		= new Vector3(0.825f,0.17f,1);
	private Vector3 ScoretextPos    	= new Vector3(0.415f,0.45f,1);
	private Vector3 ShareonFBPos     	= new Vector3(0.75f,0.85f,1);
	private Vector3 sqboxPos  	        = new Vector3(0.51f,0.18f,1);
	private Vector3 starboxPos  		= new Vector3(0.51f,0.18f,1);
	private Vector3 totalscorepos  		= new Vector3(0.65f,0.4f,2);
	private Vector3 scorepos  			= new Vector3(0.65f,0.55f,2);


	public static float score;
	int _totalSecs;
	public static int levelscore;
	public static bool levelcomplete;
	int totalscore;
	/// <summary>
	/// Style for both score labels drawn in OnGUI.
	/// </summary>
	public GUIStyle guiStyle;
	/// <summary>
	/// Starts false. It becomes true once waitsc finishes, and only while it is true does OnGUI
	/// draw the score numbers.
	/// </summary>
	bool hidegui = false;

	public static bool fromLevelComplete;
	/// <summary>
	/// Tint given to the replay button when it is pressed, just before the scene change.
	/// </summary>
	public Color selectedOverColor;
	public  static int nextlevel;
	public int unlocklevel;

	
	
	// Use this for initialization
	void Start () {
		// Every name passed to GameObject.Find here must match an active object in the scene, or
		// the guiTexture access on the null result throws and Start stops before the later
		// textures and animations are set up.
		Lcombg 	 = GameObject.Find("lcombg").guiTexture;
		// The background still goes through buttoncalculations, but its inset is then stretched to
		// the whole screen rather than sized from the guiControl values.
		guiControl.buttoncalculations(Lcombg.gameObject.guiTexture.pixelInset.width , Lcombg.gameObject.guiTexture.pixelInset.height ,1280,480);
		Lcombg.pixelInset 	=  new Rect(0f, 0f, Screen.width, Screen.height);
		
		scoretext 	= GameObject.Find("ScoreText").guiTexture;
		guiControl.buttoncalculations(scoretext.gameObject.guiTexture.pixelInset.width , scoretext.gameObject.guiTexture.pixelInset.height ,1280,480);
		// The inset is sized from guiControl.ydashval and guiControl.zval as they stand right
		// after this texture's own buttoncalculations call. Each call must therefore stay before
		// its assignment. Width and height are both divided from Screen.width, so the size follows
		// screen width only.
		scoretext.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		Totaltext	= GameObject.Find("TotalText").guiTexture;
		guiControl.buttoncalculations(Totaltext.gameObject.guiTexture.pixelInset.width , Totaltext.gameObject.guiTexture.pixelInset.height ,1280,480);
		Totaltext.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		title 		    =  GameObject.Find("GWTitle").guiTexture;
		// The title is placed at its final position at once; only its scale and fade are animated
		// later.
		title.transform.position = titlePos;
		guiControl.buttoncalculations(title.gameObject.guiTexture.pixelInset.width , title.gameObject.guiTexture.pixelInset.height ,1280,480);
		title.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		Homebtn 			=  GameObject.Find("Homebtn").guiTexture;
		Homebtn.transform.position = _inhomePos;
		guiControl.buttoncalculations(Homebtn.gameObject.guiTexture.pixelInset.width , Homebtn.gameObject.guiTexture.pixelInset.height ,1280,480);
		Homebtn.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);

		replaybtn 		=  GameObject.Find("replay_btn").guiTexture;
		replaybtn.transform.position = 	_inreplaybtnPos ;
		guiControl.buttoncalculations(replaybtn.gameObject.guiTexture.pixelInset.width , replaybtn.gameObject.guiTexture.pixelInset.height ,1280,480);
		replaybtn.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		playBtn 		 =  GameObject.Find("playbutton").guiTexture;
		playBtn.transform.position = _inreplaybtnPos ;
		guiControl.buttoncalculations(playBtn.gameObject.guiTexture.pixelInset.width , playBtn.gameObject.guiTexture.pixelInset.height ,1280,480);
		playBtn.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);

		mGamesBtn 		 =  GameObject.Find("Moregames").guiTexture;
		mGamesBtn.transform.position = 	_inmGamesBtnPos ;	
		guiControl.buttoncalculations(mGamesBtn.gameObject.guiTexture.pixelInset.width , mGamesBtn.gameObject.guiTexture.pixelInset.height ,1280,480);
		mGamesBtn.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		lBoard 		=  GameObject.Find("LBoard").guiTexture;
		lBoard.transform.position =_inlBoardpos;
		guiControl.buttoncalculations(lBoard.gameObject.guiTexture.pixelInset.width , lBoard.gameObject.guiTexture.pixelInset.height ,1280,480);
		lBoard.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);

		google 		=  GameObject.Find("Google").guiTexture;
		google.transform.position =  _ingooglepos;
		guiControl.buttoncalculations(google.gameObject.guiTexture.pixelInset.width , google.gameObject.guiTexture.pixelInset.height ,1280,480);
		google.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		achivements 		=  GameObject.Find("Achivements").guiTexture;
		achivements.transform.position = _inachivementspos;
		guiControl.buttoncalculations(achivements.gameObject.guiTexture.pixelInset.width , achivements.gameObject.guiTexture.pixelInset.height ,1280,480);
		achivements.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		ShareonFB 		=  GameObject.Find("ShareonFB").guiTexture;
		ShareonFB.transform.position = _inShareonFBPos;	
		guiControl.buttoncalculations(ShareonFB.gameObject.guiTexture.pixelInset.width , ShareonFB.gameObject.guiTexture.pixelInset.height ,1280,480);
		ShareonFB.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		LCtotalscore 		=  GameObject.Find("Totalscore").guiTexture;
		LCtotalscore.transform.position = totalscorepos;
		guiControl.buttoncalculations(LCtotalscore.gameObject.guiTexture.pixelInset.width , LCtotalscore.gameObject.guiTexture.pixelInset.height ,1280,480);
		LCtotalscore.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
			
		starbox 		=  GameObject.Find("starbox").guiTexture;
		starbox.transform.position =starboxPos;
		guiControl.buttoncalculations(starbox.gameObject.guiTexture.pixelInset.width , starbox.gameObject.guiTexture.pixelInset.height ,1280,480);
		starbox.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		// The star boxes and stars keep their scene positions and are only resized here.
		// showRating decides which of them are scaled and faded in.
		starbox1 		=  GameObject.Find("Lcstarbox1").guiTexture;
		guiControl.buttoncalculations(starbox1.gameObject.guiTexture.pixelInset.width , starbox1.gameObject.guiTexture.pixelInset.height ,1280,480);
		starbox1.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		starbox2 		=  GameObject.Find("Lcstarbox2").guiTexture;
		guiControl.buttoncalculations(starbox2.gameObject.guiTexture.pixelInset.width , starbox2.gameObject.guiTexture.pixelInset.height ,1280,480);
		starbox2.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		starbox3 		=  GameObject.Find("Lcstarbox3").guiTexture;
		guiControl.buttoncalculations(starbox3.gameObject.guiTexture.pixelInset.width , starbox3.gameObject.guiTexture.pixelInset.height ,1280,480);
		starbox3.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		lcstar1 		=  GameObject.Find("LCstar1").guiTexture;
		guiControl.buttoncalculations(lcstar1.gameObject.guiTexture.pixelInset.width , lcstar1.gameObject.guiTexture.pixelInset.height ,1280,480);
		lcstar1.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		lcstar2 		=  GameObject.Find("LCstar2").guiTexture;
		guiControl.buttoncalculations(lcstar2.gameObject.guiTexture.pixelInset.width , lcstar2.gameObject.guiTexture.pixelInset.height ,1280,480);
		lcstar2.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		lcstar3 		=  GameObject.Find("LCstar3").guiTexture;
		guiControl.buttoncalculations(lcstar3.gameObject.guiTexture.pixelInset.width , lcstar3.gameObject.guiTexture.pixelInset.height ,1280,480);
		lcstar3.pixelInset  = new Rect(0, 0, Screen.width/guiControl.ydashval ,  Screen.width/guiControl.zval);
		
		// Each button slides in over 0.5 s, with delays staggered from 0.5 s to 1.8 s, so they
		// arrive one after another from the left.
		iTween.MoveTo(ShareonFB.gameObject, iTween.Hash("x", ShareonFBPos.x, "y",ShareonFBPos.y , "z",ShareonFBPos.z, "time", 0.5f, "delay", 0.5f));
		iTween.MoveTo(mGamesBtn.gameObject, iTween.Hash("x", mGamesBtnPos.x, "y",mGamesBtnPos.y , "z", mGamesBtnPos.z, "time", 0.5f, "delay",1f));
		
		iTween.MoveTo(replaybtn.gameObject, iTween.Hash("x", replaybtnPos.x, "y",replaybtnPos.y, "z",replaybtnPos.z, "time", 0.5f, "delay", 1.2f));
		iTween.MoveTo(playBtn.gameObject, iTween.Hash("x", playBtnPos.x,"y",playBtnPos.y , "z", playBtnPos.z, "time",0.5f , "delay", 1.5f));
		iTween.MoveTo(Homebtn.gameObject, iTween.Hash("x", homePos.x, "y",homePos.y , "z", homePos.z, "time", 0.5f, "delay", 1.8f));
		

		
		// The three right-hand buttons share one 2.8 s delay, so they slide in together after the
		// left group has finished.
		iTween.MoveTo(lBoard.gameObject, iTween.Hash("x",_lBoardpos.x, "y",_lBoardpos.y , "z", _lBoardpos.z, "time", 0.5f, "delay", 2.8f));
		iTween.MoveTo(google.gameObject, iTween.Hash("x",_googlepos.x, "y",_googlepos.y , "z", _googlepos.z, "time", 0.5f, "delay", 2.8f));
		iTween.MoveTo(achivements.gameObject, iTween.Hash("x", _achivementspos.x,"y",_achivementspos.y , "z", _achivementspos.z, "time", 0.5f, "delay", 2.8f));
		
		//starboxAnimation
		iTween.ScaleTo(starbox.gameObject, iTween.Hash("x", 0, "y",0 , "z", 0, "time", 0.5f,"delay",0,"easetype", "EaseInOutElastic"));
		// The star box already sits at starboxPos, so its visible entrance comes from the scale,
		// which starts at once, and the fade to full alpha, which starts at 0.1 s.
		iTween.MoveTo(starbox.gameObject, iTween.Hash("x", starboxPos.x,"y",starboxPos.y , "z",starboxPos.z, "delay", 0.5f ,"time",  0.2f));
		iTween.FadeTo(starbox.gameObject, iTween.Hash("alpha", 1, "time", 0.3f, "delay", 0.1f));
		
		//titleAnimation
		iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0, "y",0 , "z", 0, "time", 0.5f,"delay", 2, "easetype", "EaseInOutElastic"));
		// The title's scale and fade start at 2 s and 2.1 s, the same moment as the star
		// animations in showRating.
		iTween.MoveTo(title.gameObject, iTween.Hash("x", titlePos.x,"y",titlePos.y , "z", titlePos.z,"time",  0.2f, "delay", 2.5f));
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1f,"time",  0.3f, "delay", 2.1f));
		
		// The score and total captions fade in at 0.1 s. The numbers beside them only appear once
		// OnGUI starts drawing them about 3 s later.
		iTween.FadeTo(scoretext.gameObject, iTween.Hash("alpha", 1f,"time",  0.3f, "delay", 0.1f));
		iTween.FadeTo(Totaltext.gameObject, iTween.Hash("alpha", 1f,"time",  0.3f, "delay", 0.1f));
		
			
		// Must run after the lookups above, because it animates the star textures that were just
		// assigned.
		showRating();	
	}
	
	/// <summary>
	/// Sets levelscore from camer.displayMinutes and camer.displaySeconds. Every branch assigns
	/// 200, 500 or 1000, so at least the first star always shows. It then adds levelscore to the
	/// stored total.
	/// </summary>
	void showRating()
	{
		_totalSecs = System.Math.Abs(JControlledCar.totalSeconds);
		print ("_totalSecs++++++" + camer.displayMinutes + "Sec" + camer.displaySeconds);
		
		// From level 8 on, one extra minute is allowed. 2:05 gives 200, 1:55 gives 500 and 1:30
		// gives 1000, because any time of one minute or less is then judged by its seconds alone.
		if(JControlledCar.levelNumber >= 8)
			{
			if(camer.displayMinutes > 1)
				{
				levelscore = 200;
			}
			else if(camer.displayMinutes <= 1)
				{ 
					if(camer.displaySeconds > 50)
					levelscore = 500;
					else
					levelscore = 1000;
			}

		}

		else{
		
		// Below level 8, any full minute gives 200. Otherwise 0:55 gives 500 and 0:40 gives 1000.
		if(camer.displayMinutes >= 1)
		levelscore = 200;

		else if( camer.displaySeconds >50)
		levelscore = 500;
		
		else
		levelscore = 1000;
		}
		
		
		// The thresholds add up: 200 shows star one, 500 shows stars one and two, and 1000 shows
		// all three. Their fades start at 2.1, 2.2 and 2.3 s, so the stars appear in order.
		if (levelscore >=200)
		{
			iTween.ScaleTo(lcstar1.gameObject, iTween.Hash("x", 0, "y",0 , "z", 0, "time", 0.5f,"delay", 2, "easetype", "EaseInOutElastic"));
			iTween.FadeTo(lcstar1.gameObject, iTween.Hash("alpha", 1f,"time",  0.3f, "delay", 2.1f));
			
			iTween.ScaleTo(starbox1.gameObject, iTween.Hash("x", 0, "y",0 , "z", 0, "time", 0.5f,"delay", 2, "easetype", "EaseInOutElastic"));
			iTween.FadeTo(starbox1.gameObject, iTween.Hash("alpha", 1f,"time",  0.3f, "delay", 2.1f));
		}
		
		if (levelscore >=500)
		{
			iTween.ScaleTo(lcstar2.gameObject, iTween.Hash("x", 0, "y",0 , "z", 0, "time", 0.5f,"delay", 2, "easetype", "EaseInOutElastic"));
			iTween.FadeTo(lcstar2.gameObject, iTween.Hash("alpha", 1f,"time",  0.3f, "delay", 2.2f));
			
			iTween.ScaleTo(starbox2.gameObject, iTween.Hash("x", 0, "y",0 , "z", 0, "time", 0.5f,"delay", 2, "easetype", "EaseInOutElastic"));
			iTween.FadeTo(starbox2.gameObject, iTween.Hash("alpha", 1f,"time",  0.3f, "delay", 2.1f));
		}
		
		if (levelscore >=1000)
		{
			iTween.ScaleTo(lcstar3.gameObject, iTween.Hash("x", 0, "y",0 , "z", 0, "time", 0.5f,"delay", 2, "easetype", "EaseInOutElastic"));
			iTween.FadeTo(lcstar3.gameObject, iTween.Hash("alpha", 1f,"time",  0.3f, "delay", 2.3f));
			
			iTween.ScaleTo(starbox3.gameObject, iTween.Hash("x", 0, "y",0 , "z", 0, "time", 0.5f,"delay", 2, "easetype", "EaseInOutElastic"));
			iTween.FadeTo(starbox3.gameObject, iTween.Hash("alpha", 1f,"time",  0.3f, "delay", 2.1f));

		}
		
		
		// The level score is added to the stored total and written back, then read back for
		// display. Each time this screen opens, the total grows again, including after a replay of
		// the same level.
		totalscore = PlayerPrefs.GetInt(gameEnum.Score) + levelscore;
		PlayerPrefs.SetInt(gameEnum.Score, totalscore);
		totalscore = PlayerPrefs.GetInt(gameEnum.Score);
	}
	
	
	// Update is called once per frame
	void Update () {
	
		// Input.mousePosition uses screen pixels with the origin at bottom left, the same space as
		// GUITexture.GetScreenRect, so loadonclick can test it directly against each button.
		if (Input.GetMouseButtonDown(0))
		{
			loadonclick(Input.mousePosition);
		}
	}
		
	/// <summary>
	/// Each OnGUI call starts another waitsc coroutine. The first one to finish, about 3 seconds
	/// after the screen opens, turns the score labels on.
	/// </summary>
	void OnGUI()
	{
		StartCoroutine(waitsc(3));
		
		if(hidegui)
		{
			// The labels sit at fixed fractions of the screen. On a 1280 by 720 screen, both are
			// about 877 px from the left, with the level score 300 px and the total about 424 px
			// from the top.
			GUI.Label(new Rect(Screen.width / 1.46f,Screen.height / 2.4f ,1000,1000),levelscore.ToString(),guiStyle);
			GUI.Label(new Rect(Screen.width / 1.46f,Screen.height / 1.7f ,1000,1000),totalscore.ToString(),guiStyle);
		}
	}
	
	
	/// <summary>
	/// Setting GUI.contentColor before the yield runs at once inside StartCoroutine, so it still
	/// takes effect during the OnGUI call that started the coroutine.
	/// </summary>
	IEnumerator waitsc(float seconds)
	{
		GUI.contentColor = Color.white;
		yield return new WaitForSeconds(seconds);
		hidegui = true;
	}
	
	/// <summary>
	/// The button checks are separate ifs, so a click where rectangles overlap runs every matching
	/// branch.
	/// </summary>
	void loadonclick(Vector2 position){

		
		if (playBtn.GetScreenRect().Contains(position))
		{
			// The level number is raised before it is saved and before the name is built, so
			// finishing level 3 stores 4, unless a higher level is saved, and sets "Level4". The
			// next scene is vehicle selection, not the level itself.
			JControlledCar.levelNumber ++;
			if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) < JControlledCar.levelNumber)
				PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, JControlledCar.levelNumber);
			GSConfig.checkAchievments();
			Levels.levelname = "Level" + JControlledCar.levelNumber;
			Application.LoadLevel("vehicleselection");
		}	
			// Replays by loading Levels.levelname as it stands. On this path it is not rewritten,
			// so it still names the level just finished.
			if (replaybtn.GetScreenRect().Contains(position))
			{
				replaybtn.guiTexture.color = selectedOverColor;
				Application.LoadLevel(Levels.levelname); 
			}
			
			// Returns to the main menu scene without changing any saved progress.
			if (Homebtn.GetScreenRect().Contains(position))
			{
				Application.LoadLevel("Menu"); 
			}
			
			// The achievements, leaderboard and share buttons only write a log message when
			// pressed.
			if (achivements.GetScreenRect().Contains(position))
			{
				print ("this is acchivements Btn");
			}
			
			if (lBoard.GetScreenRect().Contains(position))
			{
				print ("this is leader board Btn");
			
			}
			
			if (ShareonFB.GetScreenRect().Contains(position))
			{
				print ("this is facebook Btn");
			}
		
	}

}
