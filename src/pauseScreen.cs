/*
 * Lays out a pause menu built from GUITexture objects found by name in the scene, and acts on
 * clicks on its buttons. Start places and sizes each texture from Screen.width, so the layout
 * scales with screen width. Update sends each left-button press to MovementControl, which
 * hit-tests the click position against each button's screen rectangle. The reset, close and home
 * buttons clear the static JControlledCar.gamePause flag and set Time.timeScale back to 1.
 */
using UnityEngine;

public class pauseScreen : MonoBehaviour {

	private GUITexture menuBg;
	private GUITexture resetBtn;
	private GUITexture homeBtn;
	private GUITexture mGamesBtn;
	private GUITexture closeBtn;
	private GUITexture achivements;
	private GUITexture google;
	private GUITexture noAds;

	private GUITexture pausetitle;
	private GUITexture pausetitle1;

	public string levelName;
	public Color selectedOverColor;
	// Use this for initialization
	void Start () {

		// Clears the shared camer.savePoint1 flag each time the pause screen starts.
		camer.savePoint1 = false;
		// Kept so the reset button can reload whichever scene is currently loaded.
		levelName = Application.loadedLevelName;
		resetBtn = GameObject.Find("reset").guiTexture;
		// guiControl.ydashval and zval are read right after this call to size the button, so the
		// call has to come before pixelInset is set; each texture below repeats this pair.
		guiControl.buttoncalculations(resetBtn.gameObject.guiTexture.pixelInset.width, resetBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		// On a 1280-wide screen this gives x ≈ 441 and y = 128, since 1280/10 is integer division.
		resetBtn.pixelInset = new Rect (Screen.width/2.9f, Screen.width/10, Screen.width/guiControl.ydashval,Screen.width / guiControl.zval); 

		
		homeBtn = GameObject.Find("home").guiTexture;
		guiControl.buttoncalculations(homeBtn.gameObject.guiTexture.pixelInset.width, homeBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		homeBtn.pixelInset = new Rect (Screen.width/12, Screen.width/10, Screen.width/guiControl.ydashval, Screen.width / guiControl.zval);



		mGamesBtn = GameObject.Find("Tgame").guiTexture;
		guiControl.buttoncalculations(mGamesBtn.gameObject.guiTexture.pixelInset.width, mGamesBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		mGamesBtn.pixelInset = new Rect (Screen.width/6, Screen.width/80, Screen.width/guiControl.ydashval, Screen.width / guiControl.zval);
		
		closeBtn = GameObject.Find("closebutton").guiTexture;
		guiControl.buttoncalculations(closeBtn.gameObject.guiTexture.pixelInset.width, closeBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		closeBtn.pixelInset = new Rect (Screen.width/2.2f, Screen.width/3.45f, Screen.width/guiControl.ydashval, Screen.width / guiControl.zval);

		pausetitle = GameObject.Find("pausetitle").guiTexture;
		guiControl.buttoncalculations(pausetitle.gameObject.guiTexture.pixelInset.width, pausetitle.gameObject.guiTexture.pixelInset.height, 1280, 480);
		pausetitle.pixelInset = new Rect (Screen.width/8, Screen.width/4.5f, Screen.width/guiControl.ydashval, Screen.width / guiControl.zval);

		pausetitle1 = GameObject.Find("pause-1").guiTexture;
		guiControl.buttoncalculations(pausetitle1.gameObject.guiTexture.pixelInset.width, pausetitle1.gameObject.guiTexture.pixelInset.height, 1280, 480);
		// The backdrop is sized straight from screen width rather than from ydashval and zval; at
		// width 1280 it is about 674 by 512, pulled slightly left and down.
		pausetitle1.pixelInset = new Rect (-Screen.width/130f, -Screen.width/30f, Screen.width/1.9f, Screen.width/2.5f);



	}
	void Update (){
		if (Input.GetMouseButtonDown(0)) {
			
			MovementControl(Input.mousePosition);

		}
	}

	/// <summary>
	/// Each check is independent, so a click inside overlapping rectangles would trigger every
	/// matching action.
	/// </summary>
	void MovementControl(Vector2 position){

		if(resetBtn.GetScreenRect().Contains(position)){
			JControlledCar.gamePause = false;
			camer.savePoint1 = false;
						// Time.timeScale is restored so the reloaded scene does not start frozen.
						Application.LoadLevel(levelName);
						Time.timeScale = 1;
						
					}
		if(closeBtn.GetScreenRect().Contains(position)){
			
			// Deactivating this object also stops its Update, so no clicks are handled until it is
			// enabled again.
			gameObject.SetActive (false);			
			JControlledCar.gamePause = false;
			Time.timeScale = 1;
			
		}
		if(mGamesBtn.GetScreenRect().Contains(position)){
			// Leaves the pause state and timeScale unchanged.
			WebViewTest.mee.moreGames();
		}

		if(homeBtn.GetScreenRect().Contains(position)){
			JControlledCar.gamePause = false;
			Time.timeScale = 1;
			Application.LoadLevel("Menu");
						
					}
		
	}
	

}
