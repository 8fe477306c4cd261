/// <summary>
/// Holds APP_ID as a static, non-constant string field.
/// </summary>
public class gameConfigs
{
	public static string APP_ID = "YOUR_APP_ID";
}
