/*
 * Drives the game for both test classes one test at a time, since they share static state. Play
 * clears the save point flags and unlocked list, restarts the program and runs commands. Run
 * splits and forwards them, and Find falls back to Host.objects.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start as its command line does; names with spaces go in quotes.</summary>
static class Player
{
	public static void Play(string commands)
	{
		camer.savePoint1 = camer.savePoint2 = false;
		PlayGameServices.unlocked.Clear();
		Program.Start();
		Run(commands);
	}

	public static void Run(string commands)
	{
		// A quoted run stays one word without its quotes: rpm "front wheel" 100 gives rpm, front
		// wheel and 100.
		Program.Run(Regex.Matches(commands, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray());
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? Host.objects.First(o => o.name == name);
	}

	public static WheelCollider Wheel(string name) { return Find(name).GetComponent<WheelCollider>(); }

	public static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", got " + actual);
	}

	public static string Scene { get { return Application.loadedLevelName; } }
}
