// Stand-in for the Unity engine (namespace UnityEngine): the built-in components. Nothing is
// simulated or rendered: forces are only recorded, the host sets poses, velocities and wheel rpm,
// and a Collider is the box of its transform's localScale around its position.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public float drag;
		public float angularDrag = 0.05f;
		public Vector3 centerOfMass;
		public float maxAngularVelocity = 7;
		public bool isKinematic;
		public bool freezeRotation;
		/// <summary>Host side: the force and torque added in the current frame.</summary>
		public Vector3 addedForce, addedTorque;

		public void AddForce(Vector3 force) { addedForce = addedForce + force; }
		public void AddTorque(Vector3 torque) { addedTorque = addedTorque + torque; }
		public void AddRelativeTorque(Vector3 torque) { AddTorque(transform.TransformDirection(torque)); }
		public void AddExplosionForce(float force, Vector3 position, float radius)
		{
			Vector3 away = transform.position - position;
			if (away.magnitude <= radius)
				AddForce(away.normalized * force);
		}
	}

	public class Collider : Component { }

	public struct WheelHit
	{
		public Vector3 point;
	}

	/// <summary>Rays don't hit it; it is grounded while a collider lies within suspensionDistance + radius below its centre.</summary>
	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;
		public float rpm;
		public float steerAngle;
		public float motorTorque;
		public float brakeTorque;

		public bool isGrounded { get { WheelHit hit; return GetGroundHit(out hit); } }
		public bool GetGroundHit(out WheelHit hit)
		{
			RaycastHit ground;
			bool found = Physics.Raycast(transform.TransformPoint(center), -transform.up, out ground, suspensionDistance + radius);
			hit = new WheelHit { point = ground.point };
			return found;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, distance);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			return Raycast(new Ray(origin, direction), out hit, distance);
		}
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			return Raycast(ray, out hit, float.PositiveInfinity);
		}
		/// <summary>Nearest active box collider along the ray; a box that holds the origin is skipped.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float best = distance;
			bool found = false;
			foreach (GameObject go in Host.objects.Where(o => o.activeInHierarchy))
			{
				if (!go.components.Any(c => c is Collider && !(c is WheelCollider)))
					continue;
				float t;
				if (HitBox(ray, go.transform.position, go.transform.localScale / 2, out t) && t <= best)
				{
					best = t;
					found = true;
					hit.point = ray.origin + ray.direction * t;
					hit.transform = go.transform;
				}
			}
			return found;
		}
		static bool HitBox(Ray ray, Vector3 center, Vector3 half, out float enter)
		{
			float[] o = { ray.origin.x - center.x, ray.origin.y - center.y, ray.origin.z - center.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] h = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
			float near = 0, far = float.PositiveInfinity;
			bool inside = true;
			for (int i = 0; i < 3; i++)
			{
				inside &= Math.Abs(o[i]) <= h[i];
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (Math.Abs(o[i]) > h[i])
						near = float.PositiveInfinity;
					continue;
				}
				float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			enter = near;
			return !inside && near <= far;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	/// <summary>An orthographic camera: a screen point maps to a ray along its forward.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
		float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 origin = transform.position + transform.right * ((p.x - Screen.width / 2f) * unitsPerPixel)
				+ transform.up * ((p.y - Screen.height / 2f) * unitsPerPixel);
			return new Ray(origin, transform.forward);
		}
		/// <summary>Host side: the screen point whose ray passes through a world point.</summary>
		public Vector2 ScreenPointOf(Vector3 world)
		{
			Vector3 d = world - transform.position;
			return new Vector2(Screen.width / 2f + Vector3.Dot(d, transform.right) / unitsPerPixel,
				Screen.height / 2f + Vector3.Dot(d, transform.up) / unitsPerPixel);
		}
	}

	/// <summary>Its transform's position is in viewport units (0..1), pixelInset in pixels.</summary>
	public class GUITexture : Component
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class GUIText : Component
	{
		public string text = "";
		public Material material = new Material();
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animation : Component
	{
		/// <summary>Host side: the clip last played.</summary>
		public string played = "";
		public bool Play(string animation) { played = animation; return true; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Font : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>Files beside the program in a Resources folder, found by name without extension.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == path);
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) };
		}
	}
}
