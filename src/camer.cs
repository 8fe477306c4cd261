using UnityEngine;

/// <summary>
/// The level camera's timer and save points. A level that starts with SavePoint set puts the car
/// there, or at SavePoint2 when that is set too, so the reload after a fall or a crash resumes from
/// it. A level that starts without SavePoint clears SavePoint2 as well.
/// </summary>
public class camer : MonoBehaviour
{
	public Transform car;
	public static string LevelName;
	public static float startTime;
	public static int roundedRestSeconds;
	public static int displayMinutes;
	public static int displaySeconds;
	public static bool savePoint1;
	public static bool savePoint2;

	void Awake()
	{
		LevelName = Application.loadedLevelName;
		startTime = Time.time;
	}

	void Start()
	{
		if (!savePoint1)
			savePoint2 = false;
		else if (savePoint2)
			car.position = GameObject.Find("SavePoint2").transform.position;
		else
			car.position = GameObject.Find("SavePoint").transform.position;
	}

	void Update()
	{
		// The level's time so far, e.g. 100 s gives 1 minute 40 seconds.
		roundedRestSeconds = (int)Mathf.Round(Time.time - startTime);
		displayMinutes = roundedRestSeconds / 60;
		displaySeconds = roundedRestSeconds % 60;
	}
}
