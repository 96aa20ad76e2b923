// Stand-in for the Unity engine (not Unity itself): the engine's own components, with no renderer,
// no audio device and no physics solver: bodies move by their velocity, contacts come from the start.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Camera : Behaviour
	{
		public static int screenWidth = 1280, screenHeight = 720;
		/// <summary>Screen pixels per world unit.</summary>
		public static float pixelsPerUnit = 64;

		public static Camera main =>
			Runtime.ActiveObjects().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		/// <summary>
		/// This stub uses a fixed 64 pixels per unit on a 1280 by 720 screen and adds the input z
		/// to the camera's z; Unity derives the mapping from the camera's projection and the real
		/// screen.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - screenWidth / 2f) / pixelsPerUnit, c.y + (p.y - screenHeight / 2f) / pixelsPerUnit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) * pixelsPerUnit + screenWidth / 2f, (w.y - c.y) * pixelsPerUnit + screenHeight / 2f, w.z - c.z);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>The sound's name, in place of an audio clip.</summary>
		public string clip;
		public int playCount;
		public void Play() { playCount++; Runtime.Log("sound: " + clip); }
		/// <summary>
		/// Stop does nothing in this stub; in Unity it halts playback.
		/// </summary>
		public void Stop() { }
	}

	public class Animator : Behaviour
	{
		/// <summary>The parameters that scripts have set, by name.</summary>
		public Dictionary<string, float> parameters = new Dictionary<string, float>();
		/// <summary>An animation event: the method sent to this object eventDelay seconds after it becomes active.</summary>
		public string eventName;
		public float eventDelay;

		public void SetFloat(string name, float value) => parameters[name] = value;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public float GetParameter(string name) => parameters.TryGetValue(name, out var v) ? v : 0;
		internal override void AfterCopy() => parameters = new Dictionary<string, float>(parameters);
		internal override void EngineEnable()
		{
			if (eventName != null)
				Runtime.AddTimer(this, eventDelay, () => gameObject.SendMessage(eventName));
		}
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool playOnAwake = true;
		public bool enableEmission = true;
		double startedAt = double.MinValue;

		public void Play() => startedAt = Runtime.clock;
		public void Play(bool withChildren)
		{
			Play();
			if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>()) p.Play();
		}
		public bool isPlaying => Runtime.clock - startedAt < duration;
		public bool IsAlive(bool withChildren) =>
			isPlaying || withChildren && gameObject.GetComponentsInChildren<ParticleSystem>().Any(p => p.isPlaying);
		internal override void EngineEnable() { if (playOnAwake) Play(); }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity, angularDrag, mass = 1;

		public void AddForce(Vector2 force) => velocity += force * (Time.fixedDeltaTime / mass);
		public void AddTorque(float torque) => angularVelocity += torque * Time.fixedDeltaTime / mass;

		internal void Step(float dt)
		{
			transform.position += (Vector3)(velocity * dt);
			if (angularVelocity != 0) transform.rotation = Quaternion.Euler(0, 0, angularVelocity * dt) * transform.rotation;
		}
	}

	/// <summary>A box collider of the given size around its object's position.</summary>
	public class Collider2D : Behaviour
	{
		/// <summary>
		/// Unity's Collider2D is abstract and has no size; in this stub it serves as the box
		/// collider itself.
		/// </summary>
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;

		public bool Contains(Vector2 p)
		{
			Vector3 c = transform.position;
			return System.Math.Abs(p.x - c.x) <= size.x / 2 && System.Math.Abs(p.y - c.y) <= size.y / 2;
		}
	}

	public struct ContactPoint2D { public Vector2 point; }

	public class Collision2D
	{
		public Collider2D collider;
		public ContactPoint2D[] contacts;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public struct RaycastHit2D { public Collider2D collider; }

	public static class Physics2D
	{
		/// <summary>
		/// This stub ignores the direction and returns the collider at the origin point; Unity
		/// casts along the direction.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D { collider = Runtime.ColliderAt(origin) };
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Slider : Behaviour
	{
		float current = 1;
		public float value { get => current; set => current = value < 0 ? 0 : value > 1 ? 1 : value; }
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		public static EventSystem current;
		internal override void EngineEnable() => current = this;
		/// <summary>No UI element takes the pointer in the stand-in: presses go to the scene's colliders.</summary>
		public bool IsPointerOverGameObject() => false;
	}
}
