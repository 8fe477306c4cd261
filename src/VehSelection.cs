/// <summary>
/// The vehicle-selection screen's flag; the screen itself is not in the files.
/// </summary>
public class VehSelection
{
	public static bool cameFromLevelCompeter;
}
