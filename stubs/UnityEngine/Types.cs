// Stand-in for the Unity engine (UnityEngine.dll): values, clocks, screen, input, preferences, log,
// application, system, attributes, exceptions and scene management, headless.
using System.Collections.Generic;
using System.Net;

namespace UnityEngine
{
	/// <summary>
	/// Not settable in this stub, which always gives 0.02, unlike Unity, whose fixedDeltaTime has a
	/// setter that changes the physics step.
	/// </summary>
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y) : this(x, y, 0f) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		// Equal when closer than 1e-5, as Unity compares vectors.
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f;
		}
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return (x, y, z).GetHashCode(); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }
		public static float InverseLerp(float a, float b, float value) { return a != b ? Clamp((value - a) / (b - a), 0f, 1f) : 0f; }
	}

	// The clocks advance by the frames that the host runs.
	public static class Time
	{
		static double sRealtime;
		static double sTime;

		public static float deltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get { return (float)sRealtime; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		internal static double time { get { return sTime; } }

		internal static void Advance(float seconds)
		{
			sRealtime += seconds;
			deltaTime = seconds * timeScale;
			sTime += deltaTime;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Input
	{
		public static bool GetKeyDown(string name) { return EngineHost.keysDown.Contains(name); }
	}

	// Kept in memory for the process.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void Save() { }	// in memory: nothing to write
	}

	// A class, not static: the project extends an instance of it. The log goes to standard error.
	public class Debug
	{
		/// <summary>
		/// Always true in this stub, unlike Unity, which gives false in a player built without the
		/// development build option.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message) { System.Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { System.Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { System.Console.Error.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		public static void LoadLevel(int index) { EngineHost.pendingScene = index; }

		// No browser and no network here: the address is printed.
		public static void OpenURL(string url) { System.Console.WriteLine("Open URL: " + url); }
	}

	public class WWW
	{
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	public enum OperatingSystemFamily { Other, MacOSX, Windows, Linux }

	public static class SystemInfo
	{
		public static string operatingSystem { get { return EngineHost.operatingSystem; } }
		public static OperatingSystemFamily operatingSystemFamily { get { return EngineHost.operatingSystemFamily; } }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum TextureFormat { ARGB32 }
	public enum TextureWrapMode { Repeat, Clamp }

	public class ExecuteInEditMode : System.Attribute { }
	public class HideInInspector : System.Attribute { }
	public class SerializeField : System.Attribute { }

	public class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class RequireComponent : System.Attribute
	{
		/// <summary>
		/// The type is dropped in this stub, so nothing can read it back, unlike Unity, where
		/// adding a component that carries this attribute also adds the required component.
		/// </summary>
		public RequireComponent(System.Type requiredComponent) { }
	}

	public class TooltipAttribute : System.Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public class MissingReferenceException : System.Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class MissingComponentException : System.Exception
	{
		public MissingComponentException(string message) : base(message) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	// A load happens at the end of the frame.
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { EngineHost.pendingScene = sceneBuildIndex; }
		public static Scene GetActiveScene() { return new Scene { buildIndex = EngineHost.activeScene }; }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}
