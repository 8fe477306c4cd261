/*
 * Connects the game to Play Games on mobile builds and grants achievements from saved progress.
 * Start, only when LoadXML.ForMobile is true, initialises the service and subscribes to the
 * sign-in event, whose handler sets the static isSignG; OnDisable unsubscribes under the same
 * flag. LoadXML must have run Awake before this Start, or ForMobile keeps its default false.
 * checkAchievments maps the saved LevelsUnlocked count to one achievement.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour
{
	public static bool isSignG=false;

	public static string LB_1 = "LEADERBOARD_ID_1";

	public static string ACH_1 = "ACHIEVEMENT_ID_1";

	public static string ACH_2 = "ACHIEVEMENT_ID_2";

	public static string ACH_3 = "ACHIEVEMENT_ID_3";

	public static string ACH_4 = "ACHIEVEMENT_ID_4";

	public static string ACH_5 = "ACHIEVEMENT_ID_5";

	public static string ACH_6 = "ACHIEVEMENT_ID_6";

	public static string ACH_7 = "ACHIEVEMENT_ID_7";

	public static string ACH_8 = "ACHIEVEMENT_ID_8";

	public static string ACH_9 = "ACHIEVEMENT_ID_9";

	public static string ACH_10 = "ACHIEVEMENT_ID_10";

	
	void Start()
	{
		if(LoadXML.ForMobile)
		{
		PlayGameServices.init("YOUR_GPG_CLIENT_ID",true,true,true);
		GPGManager.authenticationSucceededEvent +=authenticationSucceededEvent;
		}
	}

	void Update()
	{

	}

	void OnDisable()
	{
		if(LoadXML.ForMobile)
		GPGManager.authenticationSucceededEvent-=authenticationSucceededEvent;
	}

	void authenticationSucceededEvent(string param)
	{
		isSignG=true;
		Debug.Log("gpgdebug "+"authenticationSucceededEvent in GSConfigs");
		
	}

	/// <summary>
	/// Values 2 to 11 unlock ACH_1 to ACH_10; for example, LevelsUnlocked 5 unlocks ACH_4. Any
	/// other value, or a non-mobile build, unlocks nothing, and each call unlocks at most one.
	/// </summary>
	public static void checkAchievments()
	{	
		if(LoadXML.ForMobile)
		{
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 2)
		{
			PlayGameServices.unlockAchievement(ACH_1, true);
		}
		else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 3)
		{
			PlayGameServices.unlockAchievement(ACH_2, true);
		}
		else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 4)
		{
			PlayGameServices.unlockAchievement(ACH_3,true);
		}
		else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) ==5)
		{
			PlayGameServices.unlockAchievement(ACH_4, true);
		}
		else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 6)
		{
			PlayGameServices.unlockAchievement(ACH_5, true);
		}
		else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 7)
		{
			PlayGameServices.unlockAchievement(ACH_6, true);
		}
		else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 8)
		{
			PlayGameServices.unlockAchievement(ACH_7, true);
		}
		else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 9)
		{
			PlayGameServices.unlockAchievement(ACH_8, true);
		}
		else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 10)
		{
			PlayGameServices.unlockAchievement(ACH_9, true);
		}
		else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 11)
		{
			PlayGameServices.unlockAchievement(ACH_10, true);
		}
		}
	
	}

}
