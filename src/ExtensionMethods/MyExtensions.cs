/*
 * Lets a Debug instance log a message built by String.Format from a format and arguments.
 */
using UnityEngine;

namespace ExtensionMethods {
	public static class MyExtensions
	{
		public static void LogFormat(this UnityEngine.Debug d, string format, params object[] args) {
      		UnityEngine.Debug.Log (System.String.Format(format, args));
   		}
	}
}
