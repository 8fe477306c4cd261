// The start: plays the Unity player's part on the stand-in engine. It opens the first scene, Menu,
// runs the commands given as arguments in order (README.md lists them), delivers their input and
// contacts to the game's scripts and prints what happened.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Kogarasi.WebView;
using UnityEngine;

/// <summary>
/// Run checks the command words and cuts them into commands; Execute then applies each one, in
/// order, to the scene that is loaded at that moment.
/// </summary>
public static class Program
{
	/// <summary>
	/// Arguments each command takes after its name. A count of -1 takes every following word up to
	/// the next command name: in "call car Brake 3 wait 1", call gets car, Brake and 3, and wait
	/// starts the next command.
	/// </summary>
	static readonly Dictionary<string, int> arity = new Dictionary<string, int>
	{
		{ "load", 1 }, { "wait", 1 }, { "pref", 2 }, { "tap", 1 }, { "tapat", 2 }, { "touch", 2 }, { "key", 1 },
		{ "hold", 2 }, { "enter", 2 }, { "hit", 2 }, { "move", 4 }, { "turn", 4 }, { "speed", 4 }, { "rpm", 2 },
		{ "url", 2 }, { "signin", 0 }, { "call", -1 }, { "set", 2 }, { "show", -1 },
	};

	/// <summary>
	/// Errors that commands raise as ArgumentException are printed and end the run with exit code
	/// 1, after the commands before the failing one have already run.
	/// </summary>
	public static int Main(string[] args)
	{
		try
		{
			Start();
			Run(args);
			return 0;
		}
		catch (ArgumentException e)
		{
			Console.WriteLine("error: " + e.Message);
			return 1;
		}
	}

	/// <summary>A fresh run of the player: it opens the first scene, Menu.</summary>
	public static void Start()
	{
		Host.Reset();
		// buildScene must be set before Load so that Menu is built by Scenes.Build.
		Host.buildScene = Scenes.Build;
		Host.Load("Menu");
	}

	public static void Run(params string[] args)
	{
		for (int i = 0; i < args.Length;)
		{
			int count;
			if (!arity.TryGetValue(args[i], out count))
				throw new ArgumentException("unknown command " + args[i]);
			int end = i + 1;
			// For a fixed count, end stops one past the last argument: tapat 10 20 at i = 0 ends
			// at 3. For -1 it stops at the end of args or at the next command name, so an argument
			// spelled like a command ends the list early.
			while (count < 0 ? end < args.Length && !arity.ContainsKey(args[end]) : end <= i + count)
				end++;
			// Only fixed counts can run past the end: tapat 10 as the last two words gives end 3
			// against a length of 2.
			if (end > args.Length)
				throw new ArgumentException(args[i] + " takes " + count + " arguments");
			string[] command = args.Skip(i).Take(end - i).ToArray();
			Console.WriteLine("> " + string.Join(" ", command));
			Execute(command);
			i = end;
		}
	}

	/// <summary>
	/// Invariant culture, so 0.5 parses the same whatever the machine's locale.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
	/// <summary>
	/// Reads arguments 2 to 4, because argument 1 is the object name in move, turn and speed.
	/// </summary>
	static Vector3 Vector(string[] c) { return new Vector3(Number(c[2]), Number(c[3]), Number(c[4])); }

	static void Execute(string[] c)
	{
		switch (c[0])
		{
			case "load":
				Application.LoadLevel(c[1]);
				Host.Frame();
				break;
			case "wait": Host.Run(Number(c[1])); break;
			case "pref": PlayerPrefs.SetInt(c[1], int.Parse(c[2])); break;
			case "tap": Press(PointOf(Find(c[1]))); break;
			case "tapat": Press(new Vector2(Number(c[1]), Number(c[2]))); break;
			case "touch":
				// The touch stays on the object's point for the given seconds; the list is emptied
				// afterwards, so readers of Input.touches such as multitouchdemo see the button
				// let go.
				Input.touches = new[] { new Touch { position = PointOf(Find(c[1])) } };
				Host.Run(Number(c[2]));
				Input.touches = new Touch[0];
				break;
			case "key": Tap(c[1]); break;
			case "hold": Hold(c[1], Number(c[2])); break;
			// The second object's Collider is the argument, as Unity passes it to OnTriggerEnter.
			case "enter": Find(c[1]).SendMessage("OnTriggerEnter", Find(c[2]).GetComponent<Collider>()); break;
			// Only gameObject is filled in the Collision.
			case "hit": Find(c[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = Find(c[2]) }); break;
			case "move": Find(c[1]).transform.position = Vector(c); break;
			case "turn": Find(c[1]).transform.eulerAngles = Vector(c); break;
			case "speed": Find(c[1]).rigidbody.velocity = Vector(c); break;
			case "rpm": Find(c[1]).GetComponent<WheelCollider>().rpm = Number(c[2]); break;
			// c[1] names a WebViewComponent field of WebViewTest, webview or webview2, read from
			// WebViewTest.mee, the instance that last ran Awake.
			case "url": ((WebViewComponent)typeof(WebViewTest).GetField(c[1]).GetValue(WebViewTest.mee)).LoadURL(c[2]); break;
			case "signin": GPGManager.signIn("player"); break;
			case "call": Call(Find(c[1]), c[2], c.Skip(3).ToArray()); break;
			case "set":
				// Only a static field can be set. The text is converted to the field's type, so a
				// float field given 2.5 stores 2.5.
				FieldInfo field = (FieldInfo)Static(c[1]);
				field.SetValue(null, Convert.ChangeType(c[2], field.FieldType, CultureInfo.InvariantCulture));
				break;
			default:
				// Reached only by show. Alone, it prints the run's state; a dotted argument is
				// read as Class.member, and any other as an object name.
				if (c.Length == 1)
					ShowRun();
				else if (c[1].Contains('.'))
					ShowStatic(c[1]);
				else
					ShowObject(Find(c[1]));
				break;
		}
	}

	static GameObject Find(string name)
	{
		// Host.objects is searched by name whenever GameObject.Find returns null.
		GameObject go = GameObject.Find(name) ?? Host.objects.FirstOrDefault(o => o.name == name);
		if (go == null)
			throw new ArgumentException("no object " + name + " in " + Application.loadedLevelName);
		return go;
	}

	/// <summary>The centre of a GUITexture, else the screen point of the object under the main camera.</summary>
	static Vector2 PointOf(GameObject go)
	{
		GUITexture texture = go.GetComponent<GUITexture>();
		if (texture == null)
			return Camera.main.ScreenPointOf(go.transform.position);
		Rect r = texture.GetScreenRect();
		// Centre of the screen rectangle: a 128 by 64 inset gives a point 64, 32 pixels past its
		// corner.
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	/// <summary>A mouse press for one frame, then its release; a point off the screen can't be pressed.</summary>
	static void Press(Vector2 point)
	{
		// A point outside the screen is reported and gets no input at all.
		if (!new Rect(0, 0, Screen.width, Screen.height).Contains(point))
		{
			Console.WriteLine("off the screen: " + point.x + ", " + point.y);
			return;
		}
		Input.mousePosition = point;
		Tap("mouse 0");
	}

	/// <summary>A key or button down for one frame, up the next.</summary>
	static void Tap(string key)
	{
		// Hold with 0 seconds keeps the key down for its first frame only; the extra frame here
		// then sees it released.
		Hold(key, 0);
		Host.Frame();
	}

	static void Hold(string key, float seconds)
	{
		// The first frame always sees the key and Run covers the rest, so holding for 1 s with a
		// 0.02 s step is one frame, then 0.98 s.
		Host.held.Add(key);
		Host.Frame();
		Host.Run(seconds - Host.step);
		Host.held.Remove(key);
	}

	static void Call(GameObject go, string name, string[] args)
	{
		// Only scripts on go itself count, not those on its children. The first whose public
		// method has that name and as many parameters as given is invoked, with each argument
		// converted to its parameter's type.
		foreach (MonoBehaviour script in go.transform.GetComponentsInChildren<MonoBehaviour>().Where(s => s.gameObject == go))
		{
			MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
			if (method != null && method.GetParameters().Length == args.Length)
			{
				method.Invoke(script, method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
				return;
			}
		}
		throw new ArgumentException(go.name + " has no public " + name + " with " + args.Length + " arguments");
	}

	/// <summary>A static field or property, as Class.member, of the game or of the stand-ins.</summary>
	static MemberInfo Static(string path)
	{
		// Splits at the last dot: Time.timeScale gives type Time and member timeScale. With no
		// dot, Substring throws ArgumentOutOfRangeException, which Main still reports because it
		// derives from ArgumentException.
		int dot = path.LastIndexOf('.');
		string name = path.Substring(0, dot);
		// Looks in the game's types first, then in iTween's assembly under the name as written,
		// then under the same name with UnityEngine. in front.
		Type type = typeof(JControlledCar).Assembly.GetType(name) ?? typeof(iTween).Assembly.GetType(name) ?? typeof(iTween).Assembly.GetType("UnityEngine." + name);
		// Public or non-public; if several members share the name, the first one returned is used.
		MemberInfo member = type == null ? null : type.GetMember(path.Substring(dot + 1), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).FirstOrDefault();
		if (member == null)
			throw new ArgumentException("no static " + path);
		return member;
	}

	static void ShowStatic(string path)
	{
		MemberInfo member = Static(path);
		// A field or a property; the value is printed by its ToString.
		object value = member is FieldInfo field ? field.GetValue(null) : ((PropertyInfo)member).GetValue(null);
		Console.WriteLine(path + " = " + value);
	}

	static void ShowRun()
	{
		// Time to two decimals, for example 12.50 s.
		Console.WriteLine("scene " + Application.loadedLevelName + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s, timeScale " + Time.timeScale);
		Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + " " + p.Value)));
		Console.WriteLine("opened: " + string.Join(", ", Host.opened));
		// Shows "no init" until PlayGameServices.init has recorded a client id.
		Console.WriteLine("Play Games: " + (PlayGameServices.clientId == null ? "no init" : "init " + PlayGameServices.clientId) + "; achievements: " + string.Join(", ", PlayGameServices.unlocked));
		Console.WriteLine("quit: " + Host.quit);
		Console.WriteLine("labels: " + string.Join(", ", Host.labels));
	}

	static void ShowObject(GameObject go)
	{
		Transform t = go.transform;
		// Inactive objects are marked, and the parent is named when there is one.
		Console.WriteLine(go.name + (go.activeInHierarchy ? "" : " (inactive)") + (t.parent == null ? "" : " in " + t.parent.name) + ": position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale);
		// Each line below prints only if the object has that component.
		Print(go.GetComponent<GUITexture>(), g => "texture " + g.GetScreenRect() + " " + g.color);
		Print(go.GetComponent<GUIText>(), g => "text \"" + g.text + "\" " + g.material.color);
		Print(go.GetComponent<Animation>(), a => "animation " + a.played);
		Print(go.GetComponent<ParticleSystem>(), p => "particles playing " + p.isPlaying + ", emission " + p.enableEmission);
		Print(go.GetComponent<AudioSource>(), a => "audio " + (a.clip == null ? "no clip" : a.clip.name) + ", loop " + a.loop + ", playing " + a.isPlaying);
		Print(go.GetComponent<Rigidbody>(), r => "rigidbody velocity " + r.velocity + ", force " + r.addedForce + ", torque " + r.addedTorque + ", frozen " + r.freezeRotation);
		Print(go.GetComponent<WheelCollider>(), w => "wheel motorTorque " + w.motorTorque + ", brakeTorque " + w.brakeTorque + ", rpm " + w.rpm + ", steer " + w.steerAngle + ", grounded " + w.isGrounded);
		Print(go.GetComponent<JControlledCar>(), j => "gear " + j.CurrentGear + ", drive " + j.wheelDrive + ", automatic " + j.automatic + ", accel " + j.accel);
		Print(go.GetComponent<WebViewTest>(), w => "webview " + w.webview.url + " visible " + w.webview.visible + "; webview2 " + w.webview2.url + " visible " + w.webview2.visible);
	}

	static void Print<T>(T component, Func<T, string> text) where T : class
	{
		if (component != null)
			Console.WriteLine("  " + text(component));
	}
}
