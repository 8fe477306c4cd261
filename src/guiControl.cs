using UnityEngine;

/// <summary>
/// Sizes a texture against the 1280x480 page it was drawn for, by the same rule as Levels: width
/// 128, height 64 gives ydashval 10 and zval 20, so Screen.width / ydashval and Screen.width / zval
/// give back 128 by 64 on a 1280 wide screen.
/// </summary>
public class guiControl
{
	public static float xval;
	public static float xdashval;
	public static float ydashval;
	public static float zval;

	public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xval = buttonwidth / buttonheight;
		xdashval = buttonwidth * minscreen / pageres;
		ydashval = minscreen / xdashval;
		zval = xval * ydashval;
	}
}
