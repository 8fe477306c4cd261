// Stand-in for the Unity engine (namespace UnityEngine): the player loop. Host is not a Unity class;
// it is the host's side of the stand-in. It steps frames at a fixed 1/60 s scaled by Time.timeScale
// (Start, mouse messages, FixedUpdate, Update, coroutines, OnGUI, then a pending scene load), builds
// scenes through a hook and keeps what a run shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float step = 1f / 60f;
		/// <summary>Builds the objects of the named scene; their Awakes run when it returns.</summary>
		public static Action<string> buildScene = name => { };
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Keys by Unity's names ("w", "page up" ...) and "mouse 0", held in the coming frame.</summary>
		public static readonly HashSet<string> held = new HashSet<string>();
		public static readonly List<string> opened = new List<string>();
		/// <summary>The labels GUI drew in the last frame.</summary>
		public static readonly List<string> labels = new List<string>();
		public static bool quit;
		internal static string pendingLevel;
		internal static bool loading;
		static HashSet<string> heldBefore = new HashSet<string>();
		static double clock;
		static int frame;
		static GameObject mouseTarget;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
			public int frame;
		}

		internal static bool Pressed(string key) { return held.Contains(key) && !heldBefore.Contains(key); }
		internal static bool Released(string key) { return !held.Contains(key) && heldBefore.Contains(key); }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0; i--)
				Frame();
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			StartAll();
			MouseMessages();
			foreach (Rigidbody body in objects.SelectMany(o => o.components.OfType<Rigidbody>()))
				body.addedForce = body.addedTorque = Vector3.zero;
			if (Time.timeScale > 0)
				Broadcast("FixedUpdate");
			Broadcast("Update");
			Resume();
			labels.Clear();
			Broadcast("OnGUI");
			heldBefore = new HashSet<string>(held);
			if (pendingLevel != null)
				Load(pendingLevel);
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the named scene.</summary>
		public static void Load(string scene)
		{
			pendingLevel = null;
			GameObject[] gone = objects.Where(o => !Root(o).kept).ToArray();
			foreach (GameObject go in gone.Where(o => o.activeInHierarchy))
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToArray())
					Call(b, "OnDisable", null);
			foreach (GameObject go in gone)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
				objects.Remove(go);
			}
			Application.loadedLevelName = scene;
			loading = true;
			try { buildScene(scene); }
			finally { loading = false; }
			AwakeAll();
		}

		/// <summary>Starts a new run: no objects, prefs, input, time or records.</summary>
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			held.Clear();
			heldBefore.Clear();
			opened.Clear();
			labels.Clear();
			PlayerPrefs.saved.Clear();
			quit = false;
			clock = 0;
			Time.time = 0;
			Time.timeScale = 1;
			pendingLevel = null;
			mouseTarget = null;
			Input.touches = new Touch[0];
			Input.acceleration = Input.mousePosition = Vector3.zero;
		}

		static GameObject Root(GameObject o) { return o.transform.parent == null ? o : Root(o.transform.parent.gameObject); }

		static MonoBehaviour[] Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}

		internal static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			Call(b, "Awake", null);
		}

		internal static void AwakeAll()
		{
			if (loading)
				return;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.awoken && b.gameObject.activeInHierarchy)
					Awake(b);
		}

		internal static void Disable(GameObject go)
		{
			foreach (GameObject o in go.Hierarchy().Where(o => o.activeInHierarchy).ToArray())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToArray())
					Call(b, "OnDisable", null);
		}

		static void StartAll()
		{
			MonoBehaviour[] fresh;
			while ((fresh = Behaviours().Where(b => b.awoken && !b.started).ToArray()).Length > 0)
				foreach (MonoBehaviour b in fresh)
					if (!b.started && !b.destroyed && b.gameObject.activeInHierarchy)
					{
						b.started = true;
						Call(b, "Start", null);
					}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && !b.destroyed && b.gameObject.activeInHierarchy)
					Call(b, message, null);
		}

		/// <summary>A press over a collider under the main camera sends OnMouseDown, its release OnMouseUp.</summary>
		static void MouseMessages()
		{
			RaycastHit hit;
			Camera camera = Camera.main;
			if (Pressed("mouse 0") && camera != null && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit))
			{
				mouseTarget = hit.transform.gameObject;
				mouseTarget.SendMessage("OnMouseDown");
			}
			if (Released("mouse 0") && mouseTarget != null)
			{
				mouseTarget.SendMessage("OnMouseUp");
				mouseTarget = null;
			}
		}

		/// <summary>Messages are found by name on the class and its bases, private ones included.</summary>
		internal static void Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m;
			if (!methods.TryGetValue((b.GetType(), name), out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(b.GetType(), name)] = m;
			}
			if (m != null)
				Guard(b, () => m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }));
		}

		/// <summary>As in Unity, an exception in a script is logged and the frame goes on.</summary>
		static bool Guard(MonoBehaviour b, Func<object> action)
		{
			try
			{
				return action() is bool more && more;
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException ? e.InnerException : e;
				Debug.Log(inner.GetType().Name + ": " + inner.Message + " (" + b.GetType().Name + ")");
				return false;
			}
		}

		/// <summary>Runs a coroutine to its first yield at once.</summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r))
				routines.Add(r);
		}

		static bool Advance(Routine r)
		{
			if (!Guard(r.owner, () => r.body.MoveNext()))
				return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : clock + wait.seconds;
			r.frame = frame;
			return true;
		}

		/// <summary>WaitForSeconds waits scaled time; yield null waits a frame.</summary>
		static void Resume()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame != frame && clock >= r.until - 1e-6 && !Advance(r))
					routines.Remove(r);
			}
		}
	}
}
