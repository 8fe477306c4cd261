// Stand-in for the Play Games plug-in, a sign-in service: nothing signs in by itself. init and each
// unlocked achievement are recorded and printed; GPGManager.signIn is the host's call that raises
// authenticationSucceededEvent as a finished sign-in would.
using System;
using System.Collections.Generic;

public static class PlayGameServices
{
	public static string clientId;
	public static readonly List<string> unlocked = new List<string>();

	public static void init(string clientId, bool option1, bool option2, bool option3)
	{
		PlayGameServices.clientId = clientId;
		Console.WriteLine("Play Games init " + clientId);
	}

	public static void unlockAchievement(string achievementId, bool showToast)
	{
		unlocked.Add(achievementId);
		Console.WriteLine("Play Games achievement " + achievementId);
	}
}

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;

	public static void signIn(string account)
	{
		if (authenticationSucceededEvent != null)
			authenticationSucceededEvent(account);
	}
}
