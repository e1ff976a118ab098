// Stand-in for the Unity engine (UnityEngine.dll): objects, components, their messages and
// coroutines, headless and with no rendering. EngineHost runs its frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool mDestroyed;

		public virtual string name { get; set; }

		// A destroyed or missing object tests false and equals null, as in Unity.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.mDestroyed; }
		public static bool operator ==(Object a, Object b) { return (!a || !b) ? (!a && !b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return this == other as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Destroys at once: a GameObject with its children and components, or one component.
		public static void Destroy(Object obj)
		{
			// This stub sends no OnDisable or OnDestroy and removes the object at once, unlike
			// Unity, which destroys after the current Update loop and calls OnDestroy on the
			// components.
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					Destroy(child.gameObject);
				go.transform.parent = null;
				foreach (Component c in go.components) c.mDestroyed = true;
				EngineHost.objects.Remove(go);
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
			obj.mDestroyed = true;
			EngineHost.StopCoroutinesOfInactive();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keptOnLoad = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in EngineHost.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (go is T) found.Add(go as T);
				found.AddRange(go.components.OfType<T>());
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		bool mActive = true;

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			EngineHost.objects.Add(this);
		}

		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy { get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (mActive == value) return;
			bool wasActive = activeInHierarchy;
			mActive = value;
			// Deactivating only stops coroutines here and sends no OnDisable, unlike Unity, which
			// calls OnDisable on every enabled behaviour that was active.
			if (!wasActive && activeInHierarchy)
				Wake();
			else if (wasActive && !value)
				EngineHost.StopCoroutinesOfInactive();
		}

		// Awake for the components that never woke, then OnEnable, here and in the active children.
		void Wake()
		{
			foreach (Behaviour b in components.OfType<Behaviour>().ToArray())
			{
				if (!activeInHierarchy) return;
				b.Activate();
			}
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeSelf) child.gameObject.Wake();
		}

		// On an active object Awake and OnEnable run at once. Serialized fields start as a scene load
		// leaves them: strings empty and arrays empty, not null.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			for (System.Type t = typeof(T); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(component) != null) continue;
					if (f.FieldType == typeof(string)) f.SetValue(component, string.Empty);
					else if (f.FieldType.IsArray) f.SetValue(component, System.Array.CreateInstance(f.FieldType.GetElementType(), 0));
				}
			}
			components.Add(component);
			Behaviour behaviour = component as Behaviour;
			if (behaviour != null && activeInHierarchy) behaviour.Activate();
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		// This object first, then its active children, depth first.
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>(components.OfType<T>());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		// Calls the method of that name, private too, on every component, with or without the argument.
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Behaviour b in components.OfType<Behaviour>().ToArray())
				received |= EngineHost.Message(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return EngineHost.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform mParent;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;
		internal bool mAwake;
		internal bool mStarted;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (mAwake && gameObject.activeInHierarchy) EngineHost.Message(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal bool isRunning { get { return mAwake && mEnabled && !mDestroyed && gameObject.activeInHierarchy; } }

		internal void Activate()
		{
			if (!mAwake)
			{
				mAwake = true;
				EngineHost.Message(this, "Awake");
			}
			if (mEnabled && !mDestroyed && gameObject.activeInHierarchy) EngineHost.Message(this, "OnEnable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool atEndOfFrame;
		internal int resumeFrame;
		internal double resumeTime;
	}
}
