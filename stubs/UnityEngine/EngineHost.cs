// The engine stand-in's own, not Unity's API: the player loop that Unity runs, driven by a host (the
// example or a test) in place of the Unity player, and the host-only members together here: run one
// frame, press a key, the hovered object, the stand-in device's installed packages and system, the
// scene-loaded hook with which the host builds a scene, and a reset to a fresh start.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static readonly HashSet<string> installedPackages = new HashSet<string>();
		public static GameObject hoveredObject;
		public static string operatingSystem = RuntimeInformation.OSDescription;
		public static OperatingSystemFamily operatingSystemFamily = System.OperatingSystem.IsWindows() ? OperatingSystemFamily.Windows
			: System.OperatingSystem.IsLinux() ? OperatingSystemFamily.Linux
			: System.OperatingSystem.IsMacOS() ? OperatingSystemFamily.MacOSX : OperatingSystemFamily.Other;
		public static event System.Action<int> sceneLoaded;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<string> keysDown = new HashSet<string>();
		internal static int? pendingScene;
		internal static int activeScene;
		static readonly HashSet<string> keysPressed = new HashSet<string>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
		static int frameCount;
		static bool inFrame, atEndOfFrame;

		public static void PressKey(string name) { keysPressed.Add(name); }

		// One frame of the given length: Start for behaviours that never started, Update, coroutines,
		// LateUpdate, end-of-frame coroutines, then a requested scene load.
		public static void RunFrame(float seconds)
		{
			frameCount++;
			inFrame = true;
			Time.Advance(seconds);
			keysDown.UnionWith(keysPressed);
			keysPressed.Clear();
			Behaviour[] behaviours = objects.ToArray().SelectMany(go => go.components.OfType<Behaviour>()).ToArray();
			foreach (Behaviour b in behaviours)
			{
				if (!b.isRunning || b.mStarted) continue;
				b.mStarted = true;
				Message(b, "Start");
			}
			foreach (Behaviour b in behaviours)
				if (b.isRunning) Message(b, "Update");
			StepCoroutines();
			foreach (Behaviour b in behaviours)
				if (b.isRunning) Message(b, "LateUpdate");
			atEndOfFrame = true;
			StepCoroutines();
			atEndOfFrame = inFrame = false;
			keysDown.Clear();
			if (pendingScene.HasValue) LoadScene();
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
			coroutines.Clear();
			keysPressed.Clear();
			installedPackages.Clear();
			PlayerPrefs.values.Clear();
			hoveredObject = null;
			pendingScene = null;
			activeScene = 0;
			sceneLoaded = null;
			Time.timeScale = 1f;
		}

		// Every root object not kept by DontDestroyOnLoad goes; then the host builds the new scene.
		static void LoadScene()
		{
			activeScene = pendingScene.Value;
			pendingScene = null;
			foreach (GameObject go in objects.ToArray())
				if (go && go.transform.parent == null && !go.keptOnLoad) Object.Destroy(go);
			Debug.Log("Scene loaded: " + activeScene);
			if (sceneLoaded != null) sceneLoaded(activeScene);
		}

		// Calls a message method, private too, declared on the behaviour's own classes. An exception is
		// logged, as Unity does, and the caller goes on.
		internal static bool Message(Behaviour b, string name, object value = null)
		{
			System.Type type = b.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m))
			{
				for (System.Type t = type; m == null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			if (m == null) return false;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (System.Exception e)
			{
				LogException(e);
			}
			return true;
		}

		static void LogException(System.Exception e)
		{
			System.Exception inner = e is TargetInvocationException ? e.InnerException : e;
			Debug.LogError(inner.GetType().Name + ": " + inner.Message);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Resume(c);
			return c;
		}

		internal static void StopCoroutinesOfInactive()
		{
			coroutines.RemoveAll(c => !c.owner || !c.owner.gameObject.activeInHierarchy);
		}

		static void StepCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.atEndOfFrame == atEndOfFrame && c.resumeFrame <= frameCount && c.resumeTime <= Time.time && coroutines.Remove(c))
					Resume(c);
			}
		}

		// Runs to the next yield: null or a number waits a frame, WaitForSeconds scaled time,
		// WaitForEndOfFrame the end of this frame.
		static void Resume(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) return;
			}
			catch (System.Exception e)
			{
				LogException(e);
				return;
			}
			object wait = c.routine.Current;
			WaitForSeconds seconds = wait as WaitForSeconds;
			c.atEndOfFrame = wait is WaitForEndOfFrame;
			c.resumeFrame = frameCount + (c.atEndOfFrame && inFrame && !atEndOfFrame ? 0 : 1);
			c.resumeTime = seconds != null ? Time.time + seconds.seconds : 0;
			if (c.owner && c.owner.gameObject.activeInHierarchy) coroutines.Add(c);
		}
	}
}
