/*
 * Start stretches the Loading texture over the whole screen; each Update then loads levelName once
 * its stream progress reaches 1.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	GUITexture loadTexture;
	public static string levelName = string.Empty;
	void Start () {
		loadTexture = GameObject.Find("Loading").guiTexture;
		
		loadTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		
	}

	void Update()
	{
		if(Application.GetStreamProgressForLevel(levelName) == 1)
		{
			Application.LoadLevel(levelName);
		}
	}
}
