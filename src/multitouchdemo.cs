/*
 * Turns touches into four static button flags. Start looks up the accelerate, brake, left and
 * right GUITextures by name, so those objects must exist by then. Each Update sets a flag true
 * while any current touch lies inside that button's screen rectangle, and false otherwise.
 */
using UnityEngine;

/// <summary>
/// The touch controls: each flag is true while a touch lies on its button.
/// </summary>
public class multitouchdemo : MonoBehaviour
{
	public static bool accelG;
	public static bool deAccelG;
	public static bool Left;
	public static bool Right;
	private GUITexture accelBtn;
	private GUITexture brakeBtn;
	private GUITexture leftBtn;
	private GUITexture rightBtn;

	void Start()
	{
		accelBtn = GameObject.Find("accelerate").guiTexture;
		brakeBtn = GameObject.Find("brake").guiTexture;
		leftBtn = GameObject.Find("left").guiTexture;
		rightBtn = GameObject.Find("right").guiTexture;
	}

	void Update()
	{
		accelG = touched(accelBtn);
		deAccelG = touched(brakeBtn);
		Left = touched(leftBtn);
		Right = touched(rightBtn);
	}

	bool touched(GUITexture button)
	{
		foreach (Touch touch in Input.touches)
		{
			if (button.GetScreenRect().Contains(touch.position))
				return true;
		}
		return false;
	}
}
