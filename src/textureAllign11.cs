/*
 * Builds and animates an end-of-level results screen out of GUITexture objects in the scene. Start
 * finds each texture by name and sizes its pixel inset from the screen width, using factors it
 * reads from guiControl right after calling guiControl.buttoncalculations for that texture. It
 * also parks most buttons outside the viewport and queues iTween moves and fades with staggered
 * delays, so the buttons slide in one after another. Update derives the score from
 * camer.startTime, starts the star animations by threshold, and sends a press on the play button
 * to the vehicleselection scene. OnGUI draws the floored score as a text label.
 */
using UnityEngine;

public class textureAllign11 : MonoBehaviour {
	/// <summary>
	/// Start positions for the buttons before they animate in. GUITexture positions are in viewport
	/// space, where 0 to 1 spans the screen. An x of -1.0 puts a button a full screen width to the
	/// left of view, and the 1.8 to 1.9 values put the leaderboard, achievements and Google buttons
	/// past the right edge. The z value sets the drawing order of the textures.
	/// </summary>
	Vector3  _inhomePos = new Vector3(-1.0f,0.05f,1f);
	Vector3  _inplayBtnPos = new Vector3(-1.0f,0.05f,1f);
	Vector3  _inreplaybtnPos = new Vector3(-1.0f,0.05f,1f);
	Vector3  _inmGamesBtnPos = new Vector3(-1.0f,0.05f,1f);
	Vector3  _inShareonFBPos = new Vector3(-1.0f,0.85f,1f);
	Vector3  _inlBoardpos = new Vector3(1.91f,0.07f,1f);
	Vector3  _inachivementspos = new Vector3(1.83f,0.07f,1f);
	Vector3  _ingooglepos = new Vector3(1.825f,0.175f,1f);
	/// <summary>
	/// Final viewport positions that the iTween moves in Start bring each element to. titlePos is
	/// also assigned directly, so the title never travels. scorepos and totalscorepos are fixed
	/// spots for the two score textures, which are faded but never moved.
	/// </summary>
	Vector3  titlePos = new Vector3(0.07f,0.72f,0f);
	Vector3  homePos = new Vector3(0.035f,0.05f,1f);
	Vector3  playBtnPos = new Vector3(0.22f,0.05f,1f);
	Vector3  replaybtnPos = new Vector3(0.395f,0.05f,1f);
	Vector3  mGamesBtnPos = new Vector3(0.565f,0.05f,1f);
	Vector3  _lBoardpos = new Vector3(0.91f,0.07f,1f);
	Vector3 _achivementspos = new Vector3(0.83f,0.07f,1f);
	Vector3 _googlepos = new Vector3(0.825f,0.17f,1f);
	Vector3 ScoretextPos = new Vector3(0.415f,0.45f,1f);
	Vector3 ShareonFBPos = new Vector3 (0.75f, 0.85f, 1f);
	Vector3 sqboxPos = new Vector3(0.51f,0.18f,1f);
	Vector3 starboxPos = new Vector3(0.51f,0.18f,1f);
	Vector3 totalscorepos = new Vector3(0.65f,0.4f,2f);
	Vector3 scorepos = new Vector3(0.65f,0.55f,2f);
	
	GUITexture Lcombg,lBoard,google,achivements,playBtn,mGamesBtn,ShareonFB,LCscore,LCtotalscore,replaybtn,Homebtn,Stars,sqbox,starbox,title,starbox1,starbox2,starbox3,lcstar1,lcstar2,lcstar3;
	private int _totalSecs;
	private int increment;
	public static string nextLevel;
	/// <summary>
	/// Points shown on this screen. Update overwrites it every frame from camer.startTime, and
	/// because it is static, other scripts can read it through the class.
	/// </summary>
	public static float score;
	public static bool fromLevelComplete;
	public Color selectedOverColor;
	public static int nextlevel;
	public int unlocklevel;
	// Use this for initialization
	void Start () 
	{
		// Cleared on entry here, and cleared again when leaving through the play button in
		// loadonclick.
		camer.savePoint1 = false;
		
		Lcombg = GameObject.Find("lcombg").guiTexture;
		// The background's inset is passed to buttoncalculations like every other element, but the
		// next line replaces it with a full-screen rectangle, so the guiControl factors are not
		// read for the background.
		guiControl.buttoncalculations(Lcombg.gameObject.guiTexture.pixelInset.width, Lcombg.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		Lcombg.pixelInset = new Rect (0, 0, (Screen.width), (Screen.height));
		
		title = GameObject.Find("LCTitle").guiTexture;
		title.transform.position =  titlePos; 
		
		guiControl.buttoncalculations(title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		// Width and height both divide Screen.width, by the two factors guiControl holds just
		// after the call above, so screen height plays no part. Every element repeats this
		// call-then-read pair, so the call must stay before the inset line. Example: on a
		// 1280-pixel-wide screen with ydashval 5 and zval 10, the inset is 256 by 128 pixels.
		title.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		Homebtn = GameObject.Find("Homebtn").guiTexture;
		// Placed off screen first so that the iTween move queued later in Start slides it into
		// view.
		Homebtn.transform.position = _inhomePos;
		guiControl.buttoncalculations(Homebtn.gameObject.guiTexture.pixelInset.width, Homebtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		Homebtn.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		replaybtn = GameObject.Find("replay_btn").guiTexture;
		replaybtn.transform.position = _inreplaybtnPos;
		guiControl.buttoncalculations(replaybtn.gameObject.guiTexture.pixelInset.width, replaybtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		replaybtn.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		playBtn = GameObject.Find("playbutton").guiTexture;
		playBtn.transform.position = _inreplaybtnPos;
		guiControl.buttoncalculations(playBtn.gameObject.guiTexture.pixelInset.width, playBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		playBtn.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		mGamesBtn = GameObject.Find("Moregames").guiTexture;
		mGamesBtn.transform.position = _inmGamesBtnPos;
		guiControl.buttoncalculations(mGamesBtn.gameObject.guiTexture.pixelInset.width, mGamesBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		mGamesBtn.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		lBoard = GameObject.Find("LBoard").guiTexture;
		lBoard.transform.position = _inlBoardpos; 
		guiControl.buttoncalculations(lBoard.gameObject.guiTexture.pixelInset.width, lBoard.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		lBoard.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		google = GameObject.Find("Google").guiTexture;
		google.transform.position = _ingooglepos;
		guiControl.buttoncalculations(google.gameObject.guiTexture.pixelInset.width, google.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		google.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		achivements = GameObject.Find("Achivements").guiTexture;
		achivements.transform.position = _inachivementspos;
		guiControl.buttoncalculations(achivements.gameObject.guiTexture.pixelInset.width, achivements.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		achivements.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		ShareonFB = GameObject.Find("ShareonFB").guiTexture;
		ShareonFB.transform.position = _inShareonFBPos;
		guiControl.buttoncalculations(ShareonFB.gameObject.guiTexture.pixelInset.width, ShareonFB.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		ShareonFB.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));
	
		LCscore = GameObject.Find("scoretext").guiTexture;
		LCscore.transform.position = scorepos;
		guiControl.buttoncalculations(LCscore.gameObject.guiTexture.pixelInset.width, LCscore.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		LCscore.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		LCtotalscore = GameObject.Find("Totalscore").guiTexture;
		LCtotalscore.transform.position = totalscorepos;
		guiControl.buttoncalculations(LCtotalscore.gameObject.guiTexture.pixelInset.width, LCtotalscore.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		LCtotalscore.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		sqbox = GameObject.Find("sqbox").guiTexture;
		sqbox.transform.position = sqboxPos;
		guiControl.buttoncalculations(sqbox.gameObject.guiTexture.pixelInset.width, sqbox.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		sqbox.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		starbox = GameObject.Find("starbox").guiTexture;
		starbox.transform.position = starboxPos;
		guiControl.buttoncalculations(starbox.gameObject.guiTexture.pixelInset.width, starbox.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		starbox.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		// The star boxes and stars get a size but no position, so they stay where the scene places
		// them; Update only scales and fades them.
		starbox1 = GameObject.Find("Lcstarbox1").guiTexture;
		guiControl.buttoncalculations(starbox1.gameObject.guiTexture.pixelInset.width, starbox1.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		starbox1.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		starbox2 = GameObject.Find("Lcstarbox2").guiTexture;
		guiControl.buttoncalculations(starbox2.gameObject.guiTexture.pixelInset.width, starbox2.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		starbox2.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		starbox3 = GameObject.Find("Lcstarbox3").guiTexture;
		guiControl.buttoncalculations(starbox3.gameObject.guiTexture.pixelInset.width, starbox3.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		starbox3.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		lcstar1 = GameObject.Find("LCstar1").guiTexture;
		guiControl.buttoncalculations(lcstar1.gameObject.guiTexture.pixelInset.width, lcstar1.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		lcstar1.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		lcstar2 = GameObject.Find("LCstar2").guiTexture;
		guiControl.buttoncalculations(lcstar2.gameObject.guiTexture.pixelInset.width, lcstar2.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		lcstar2.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));

		lcstar3 = GameObject.Find("LCstar3").guiTexture;
		guiControl.buttoncalculations(lcstar3.gameObject.guiTexture.pixelInset.width, lcstar3.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		
		lcstar3.pixelInset = new Rect(0f,0f,(Screen.width/(guiControl.ydashval)), (Screen.width/(guiControl.zval)));
	
	    
		//buttons and fb logo movement with itween
		
	    iTween.MoveTo(ShareonFB.gameObject,iTween.Hash("x",ShareonFBPos.x,"y",ShareonFBPos.y,"z",ShareonFBPos.z,"time",0.5,"delay",0.5));
		// Slide-in order for the left-hand buttons, each move lasting 0.5 s: share at 0.5 s, more
		// games at 1 s, replay at 1.2 s, play at 1.5 s and home at 1.8 s after Start.
		iTween.MoveTo(mGamesBtn.gameObject,iTween.Hash("x",mGamesBtnPos.x,"y",mGamesBtnPos.y,"z",mGamesBtnPos.z,"time",0.5,"delay",1));
		iTween.MoveTo(replaybtn.gameObject,iTween.Hash("x",replaybtnPos.x,"y",replaybtnPos.y,"z",replaybtnPos.z,"time",0.5,"delay",1.2));
		iTween.MoveTo(playBtn.gameObject,iTween.Hash("x",playBtnPos.x,"y",playBtnPos.y,"z",playBtnPos.z,"time",0.5,"delay",1.5));
		iTween.MoveTo(Homebtn.gameObject,iTween.Hash("x",homePos.x,"y",homePos.y,"z",homePos.z,"time",0.5,"delay",1.8));
		
		// Both score textures fade to full alpha over one second, starting at 2.3 s, just as the
		// home button finishes its move (1.8 + 0.5 = 2.3).
		iTween.FadeTo(LCscore.gameObject,iTween.Hash("alpha", 1,"time",1,"delay",2.3,"easetype","easeincubic"));
	    iTween.FadeTo(LCtotalscore.gameObject,iTween.Hash("alpha", 1,"time",1,"delay",2.3,"easetype","easeincubic"));

		
		// The three right-hand buttons slide in together at 2.8 s, while the score fade keeps
		// running until 3.3 s.
		iTween.MoveTo(lBoard.gameObject,iTween.Hash("x",_lBoardpos.x,"y",_lBoardpos.y,"z",_lBoardpos.z,"time",0.5,"delay",2.8));
		iTween.MoveTo(google.gameObject,iTween.Hash("x",_googlepos.x,"y",_googlepos.y,"z",_googlepos.z,"time",0.5,"delay",2.8));
		iTween.MoveTo(achivements.gameObject,iTween.Hash("x",_achivementspos.x,"y",_achivementspos.y,"z",_achivementspos.z,"time",0.5,"delay",2.8));
		
		// Each box has its scale tweened to zero with elastic easing at once and fades in from 0.1
		// s. The move at 0.5 s targets the position the box was already given, so it does not
		// shift it.
		iTween.ScaleTo(sqbox.gameObject,iTween.Hash("x",0,"y",0,"z",0,"time",0.5,"delay",0,"easetype","EaseInOutElastic"));
		iTween.MoveTo(sqbox.gameObject,iTween.Hash("x",sqboxPos.x,"y",sqboxPos.y,"z",sqboxPos.z,"time",0.2,"delay",0.5));
		iTween.FadeTo(sqbox.gameObject,iTween.Hash("alpha", 1,"time",0.3,"delay",0.1));

		iTween.ScaleTo(starbox.gameObject,iTween.Hash("x",0,"y",0,"z",0,"time",0.5,"delay",0,"easetype","EaseInOutElastic"));
		iTween.MoveTo(starbox.gameObject,iTween.Hash("x",starboxPos.x,"y",starboxPos.y,"z",starboxPos.z,"time",0.2,"delay",0.5));
		iTween.FadeTo(starbox.gameObject,iTween.Hash("alpha", 1,"time",0.3,"delay",0.1));

		// The title repeats the box pattern of scale, fade and move, shifted to begin at about 2
		// s.
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0,"y",0,"z",0,"time",0.5,"delay",2,"easetype","EaseInOutElastic"));
		iTween.MoveTo(title.gameObject,iTween.Hash("x",titlePos.x,"y",titlePos.y,"z",titlePos.z,"time",0.2,"delay",2.5));
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha", 1,"time",0.3,"delay",2.1));
	
	
	}

	/// <summary>
	/// Runs every frame, so the star tweens below are queued again on each frame while their score
	/// condition holds.
	/// </summary>
	void Update () 
	{
		
		score=camer.startTime*100;
		// The thresholds are checked one by one. A startTime of 2.5 gives a score of 250, which
		// passes 100 and 200 but not 300, so stars one and two animate with their boxes and the
		// third does not.
		if(score>=100){
			iTween.ScaleTo(lcstar1.gameObject,iTween.Hash("x",0,"y",0,"z",0,"time",0.5,"delay",2,"easetype","EaseInOutElastic"));
			iTween.FadeTo(lcstar1.gameObject,iTween.Hash("alpha", 1,"time",0.3,"delay",2.1));
			iTween.ScaleTo(starbox1.gameObject,iTween.Hash("x",0,"y",0,"z",0,"time",0.5,"delay",2,"easetype","EaseInOutElastic"));
			iTween.FadeTo(starbox1.gameObject,iTween.Hash("alpha", 1,"time",0.3,"delay",2.1));
		}
		if(score>=200){
			iTween.ScaleTo(lcstar2.gameObject,iTween.Hash("x",0,"y",0,"z",0,"time",0.5,"delay",2,"easetype","EaseInOutElastic"));
			iTween.FadeTo(lcstar2.gameObject,iTween.Hash("alpha", 1,"time",0.3,"delay",2.2));
			iTween.ScaleTo(starbox2.gameObject,iTween.Hash("x",0,"y",0,"z",0,"time",0.5,"delay",2,"easetype","EaseInOutElastic"));
			iTween.FadeTo(starbox2.gameObject,iTween.Hash("alpha", 1,"time",0.3,"delay",2.1));
		}
		if(score>=300){
			iTween.ScaleTo(lcstar3.gameObject,iTween.Hash("x",0,"y",0,"z",0,"time",0.5,"delay",2,"easetype","EaseInOutElastic"));
			iTween.FadeTo(lcstar3.gameObject,iTween.Hash("alpha", 1,"time",0.3,"delay",2.3));
			iTween.ScaleTo(starbox3.gameObject,iTween.Hash("x",0,"y",0,"z",0,"time",0.5,"delay",2,"easetype","EaseInOutElastic"));
			iTween.FadeTo(starbox3.gameObject,iTween.Hash("alpha", 1,"time",0.3,"delay",2.1));
		}
		// GetMouseButton is true on every frame the left button is held, not only the first, so
		// loadonclick runs repeatedly during a press.
		if(Input.GetMouseButton(0))
		{
			loadonclick(Input.mousePosition); 
		}

	}
	/// <summary>
	/// Only the play button reacts. The GetScreenRect test uses screen pixels from the bottom left,
	/// which matches the x and y kept when Input.mousePosition is narrowed to a Vector2.
	/// </summary>
	void loadonclick(Vector2 position)
	{
				
		if(playBtn.GetScreenRect().Contains(position)){
			
			// cameFromLevelCompeter is a static on VehSelection, so its value outlives this
			// scene's objects; it is set before vehicleselection is requested.
			VehSelection.cameFromLevelCompeter = true;
			Application.LoadLevel("vehicleselection");
			camer.savePoint1 = false;
						
		}
	}
	void OnGUI()
	{
		// The label sits at a fixed pixel spot, 460 by 200 from the top left, that does not scale
		// with the screen. Its box is a square one tenth of the screen width wide. A score of
		// 237.6 shows as 237.
		GUI.Label(new Rect(460 ,200, Screen.width/10, Screen.width/10), "" + Mathf.Floor(score));
	}
}
