// Stand-in for the Unity engine (not Unity itself): Object, GameObject, Component, Behaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>True once destroyed: such an object compares equal to null, as in Unity.</summary>
		internal virtual bool IsDead => destroyed;

		static bool IsNull(Object o) => (object)o == null || o.IsDead;

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && IsDead;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name;

		public static Object Instantiate(Object original) => Runtime.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Runtime.Clone(original, position, rotation);

		public static void Destroy(Object obj) { if (obj != null) Runtime.pendingDestroy.Add(obj); }
		public static void DestroyImmediate(Object obj) => Runtime.DestroyNow(obj);

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Component =>
			Runtime.ActiveObjects().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true, keepOnLoad, isAsset;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Runtime.objects.Add(this);
		}

		public bool activeSelf => activeSelfFlag;
		public bool activeInHierarchy => activeSelfFlag && !destroyed &&
			(transform.parent == null ? !isAsset : transform.parent.gameObject.activeInHierarchy);
		public GameObject gameObject => this;

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value || destroyed) return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			if (was != activeInHierarchy) Runtime.ActivationChanged(this, !was);
		}

		/// <summary>
		/// Compares the strings only, so an undefined tag just gives false here, unlike Unity,
		/// which reports an error for a tag that is not defined.
		/// </summary>
		public bool CompareTag(string t) => tag == t;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!Runtime.building && activeInHierarchy) Runtime.Enable(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault(c => c != null);
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() where T : Component =>
			transform.Subtree().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.GetComponents<T>()).ToArray();

		/// <summary>
		/// Matches the whole name of an active object only. A path such as "a/b" finds nothing
		/// here, unlike Unity, where a slash in the name searches down the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Runtime.ActiveObjects().FirstOrDefault(g => g.name == name);
		public static GameObject FindWithTag(string tag) => Runtime.ActiveObjects().FirstOrDefault(g => g.tag == tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

		/// <summary>
		/// A message that no behaviour has gives no error here, unlike Unity, whose default
		/// SendMessage option requires a receiver and logs an error.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (var c in components.OfType<MonoBehaviour>().ToList()) Runtime.Send(c, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool IsDead => destroyed || gameObject == null || gameObject.destroyed;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool CompareTag(string t) => gameObject.tag == t;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() where T : Component => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();

		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public Renderer renderer => GetComponent<Renderer>();

		/// <summary>The engine's own reaction to its object becoming active (animation events, play on awake).</summary>
		internal virtual void EngineEnable() { }
		/// <summary>Fixes what a plain member copy shares with the original.</summary>
		internal virtual void AfterCopy() { }
		internal Component CopyMembers() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (gameObject.activeInHierarchy && this is MonoBehaviour m && m.awoken) Runtime.Send(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}
}
