using UnityEngine;

/// <summary>
/// The level camera's timer and save points. A level that starts with a save point set puts the car
/// there, so the reload after a fall or a crash resumes from it.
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
		if (savePoint2)
			car.position = GameObject.Find("SavePoint2").transform.position;
		else if (savePoint1)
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
