/*
 * Builds the settings screen. Start finds named GUITexture objects and resizes each one through
 * guiControl.buttoncalculations against a 1280x480 reference. It then animates them in with
 * iTween: the background and title fade, and the sound, home and upgrade buttons slide in from the
 * left with staggered delays. Update hands each left click to loadonclick, which hit-tests the
 * buttons' screen rectangles. Home loads "Menu", upgrade loads "vehicleselection", and the sound
 * icon toggles the shared sounds.SoundSource.
 */
using UnityEngine;

public class setting : MonoBehaviour
{
	GUITexture settingsBg; 
	GUITexture production;
	GUITexture title;
	GUITexture homebtn;
	GUITexture Soundicon;
	GUITexture UpGrade;
	GUITexture dummymenu;
	
	/// <summary>
	/// These are viewport coordinates, where 0 to 1 spans the screen. An x of -1 keeps each button
	/// left of the visible area until its MoveTo tween starts.
	/// </summary>
	Vector3 _inSoundiconPos = new Vector3(-1f,0.07f,2f);	
	Vector3 _inhomebtnPos = new Vector3(-1f,0.07f,2f);	
	Vector3 _inUpGradePos = new Vector3(-1f,0.07f,2f);	
	
	/// <summary>
	/// Targets the tweens move to; all three buttons end on the same row at y 0.07.
	/// </summary>
	Vector3 titlePos = new Vector3(0.305f,0.73f,2f);
	Vector3 homebtnPos = new Vector3(0.41f,0.07f,2f);
	Vector3 UpGradePos = new Vector3(0.24f,0.07f,2f);
	Vector3 SoundiconPos = new Vector3(0.585f,0.07f,2f);
	
	Vector3 _inmenupos = new Vector3(0f,0f,1f);
	

	void Start () 
	{
		dummymenu = GameObject.Find("dummymenu").guiTexture;
		dummymenu.transform.position = _inmenupos;
		
		// guiControl.ydashval and guiControl.zval are read straight after this call, so each
		// texture's call must come before its pixelInset is rebuilt.
		guiControl.buttoncalculations( dummymenu.gameObject.guiTexture.pixelInset.width, dummymenu.gameObject.guiTexture.pixelInset.height, 1280, 480 );
		// Both width and height divide Screen.width, so the inset's height follows the screen's
		// width, not its height.
		dummymenu.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

		
		// The background keeps its position from the scene and only gets resized.
		settingsBg = GameObject.Find("settingsBG").guiTexture;			
		guiControl.buttoncalculations( settingsBg.gameObject.guiTexture.pixelInset.width, settingsBg.gameObject.guiTexture.pixelInset.height, 1280, 480 );
		settingsBg.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
		
		title = GameObject.Find("settingsTitle").guiTexture;	
		title.transform.position = titlePos;
		guiControl.buttoncalculations( title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height, 1280, 480 );
		title.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
			
				
		Soundicon = GameObject.Find("soundicon").guiTexture;	
	    Soundicon.transform.position = _inSoundiconPos;
		guiControl.buttoncalculations( Soundicon.gameObject.guiTexture.pixelInset.width, Soundicon.gameObject.guiTexture.pixelInset.height, 1280, 480 );
		Soundicon.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
		
		
		homebtn = GameObject.Find("home_button").guiTexture;
		homebtn.transform.position = _inhomebtnPos;			
		guiControl.buttoncalculations( homebtn.gameObject.guiTexture.pixelInset.width, homebtn.gameObject.guiTexture.pixelInset.height, 1280, 480 );
		homebtn.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
		
		UpGrade = GameObject.Find("upgrade").guiTexture;	
		UpGrade.transform.position = _inUpGradePos;		
		guiControl.buttoncalculations( UpGrade.gameObject.guiTexture.pixelInset.width, UpGrade.gameObject.guiTexture.pixelInset.height, 1280, 480 );
		UpGrade.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
		
		iTween.FadeTo(settingsBg.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0));
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0.9));
		
		
		  // A GUITexture's scale adds a size proportional to the screen on top of pixelInset, so
		  // shrinking it to zero leaves the title at its inset size alone.
		  iTween.ScaleTo(title.gameObject,iTween.Hash("x",0,"y",0,"z",0,"time",0.5,"delay",1,"easetype","EaseInOutElastic"));
		iTween.MoveTo(title.gameObject, iTween.Hash("x",titlePos.x,"y",titlePos.y,"z",titlePos.z,"time",0.5,"delay",1));
		
		// Delays of 1.8, 2 and 2.2 seconds make the sound, home and upgrade buttons arrive one
		// after another, after the title's tweens.
		iTween.MoveTo(Soundicon.gameObject, iTween.Hash("x",SoundiconPos.x,"y",SoundiconPos.y,"z",SoundiconPos.z,"time",0.5,"delay",1.8));
		iTween.MoveTo(homebtn.gameObject, iTween.Hash("x",homebtnPos.x,"y",homebtnPos.y,"z",homebtnPos.z,"time",0.5,"delay",2));
		
		iTween.MoveTo(UpGrade.gameObject, iTween.Hash("x",UpGradePos.x,"y",UpGradePos.y,"z",UpGradePos.z,"time",0.5,"delay",2.2));
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			// Input.mousePosition is a Vector3 in pixels, and converting it to Vector2 drops z to
			// match GetScreenRect's pixel space.
			loadonclick(Input.mousePosition);
		}	
	}
	
	/// <summary>
	/// The three checks are separate ifs, so a point inside overlapping rectangles would trigger
	/// every matching action.
	/// </summary>
	void loadonclick(Vector2 position)
	{
		if(homebtn.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Menu");
		}
		if(UpGrade.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("vehicleselection");
		}
		
		if(Soundicon.GetScreenRect().Contains(position))
		{
			// SoundSource is static and set by sounds.Start. Play after Stop starts the clip again
			// from the beginning.
			if(sounds.SoundSource.isPlaying)
				sounds.SoundSource.Stop();
			else
				sounds.SoundSource.Play();
		}
			
	}
}
