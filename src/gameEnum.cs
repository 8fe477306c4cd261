/// <summary>
/// The PlayerPrefs keys of the game.
/// </summary>
public class gameEnum
{
	public const string LevelsUnlocked = "LevelsUnlocked";
	public const string Score = "Score";
}
