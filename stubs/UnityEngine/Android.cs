// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and the device behind
// it: an activity whose package manager knows the packages in EngineHost.installedPackages.
// Anything else throws, as it does off a device.

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string javaName;

		internal AndroidJavaObject(string javaName) { this.javaName = javaName; }

		public T GetStatic<T>(string fieldName)
		{
			if (javaName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (T)(object)new AndroidJavaObject("activity");
			throw NotOnDevice(fieldName);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			if (javaName == "activity" && methodName == "getPackageManager")
				return (T)(object)new AndroidJavaObject("packageManager");
			if (javaName == "packageManager" && methodName == "getLaunchIntentForPackage")
				return EngineHost.installedPackages.Contains((string)args[0]) ? (T)(object)new AndroidJavaObject("launch intent of " + args[0]) : default(T);
			throw NotOnDevice(methodName);
		}

		public void Call(string methodName, params object[] args)
		{
			if (javaName != "activity" || methodName != "startActivity") throw NotOnDevice(methodName);
			System.Console.WriteLine("startActivity: " + ((AndroidJavaObject)args[0]).javaName);
		}

		System.Exception NotOnDevice(string member)
		{
			return new System.InvalidOperationException(javaName + "." + member + " is not on the stand-in device");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
