// Stand-in for the Unity engine (namespace UnityEngine): objects, components, the transform
// hierarchy and MonoBehaviour. A child follows its parent's position and rotation; scale only sizes
// colliders. The lifecycle itself runs in Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
		public static void Destroy(Object obj)
		{
			// Takes effect at once and sends no OnDisable or OnDestroy, while Unity holds
			// destruction until the end of the frame; a destroyed GameObject also stays in
			// Host.objects, only flagged.
			obj.destroyed = true;
			if (obj is Component c)
				c.gameObject.components.Remove(c);
		}
		/// <summary>
		/// Only this conversion treats a destroyed object as gone; with no == overload here, a
		/// destroyed object does not equal null as it does in Unity.
		/// </summary>
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool kept;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Host.objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}
		/// <summary>
		/// Activating only awakes scripts not yet awoken and sends no OnEnable, which Unity sends
		/// to enabled scripts each time their object becomes active.
		/// </summary>
		public void SetActive(bool value)
		{
			if (value == activeSelf)
				return;
			if (!value)
				Host.Disable(this);
			activeSelf = value;
			if (value)
				Host.AwakeAll();
		}

		T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}
		Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType))
					AddComponent(r.type);
			Component c = Attach((Component)Activator.CreateInstance(type));
			if (c is MonoBehaviour b && !Host.loading && activeInHierarchy)
				Host.Awake(b);
			return c;
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		/// <summary>Calls the named method on every script of this object, private ones included.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no script has is skipped without a word; Unity's default options log
			// an error.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Host.Call(b, methodName, value);
		}

		internal IEnumerable<GameObject> Hierarchy()
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject go in child.gameObject.Hierarchy())
					yield return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.Hierarchy().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }
		public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 local;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 position
		{
			get { return _parent == null ? local : _parent.TransformPoint(local); }
			set { local = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}
		/// <summary>Setting the parent keeps the world pose.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		internal Vector3 right { get { return rotation * Vector3.right; } }

		/// <summary>
		/// Ignores localScale, whereas Unity's TransformPoint also scales the point.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * p; }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
	}
}
