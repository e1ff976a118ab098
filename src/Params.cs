/*
 * Holds a lazily created, process-wide store of boxed values keyed by string, so scenes can pass
 * values to each other.
 */
using UnityEngine;

// experiments to store params, casted right way http://stackoverflow.com/questions/11162724/java-how-can-i-store-multiple-types-in-an-arraylist
public class Params {
	static Params paramsInstance;
	System.Collections.Generic.Dictionary<string,object> dict = new System.Collections.Generic.Dictionary<string,object>();
	
	public static void CheckInstance() {
		if (paramsInstance == null) {
			paramsInstance = new Params();
		}
	}
	
	public static void Put(string key, object value) {
		CheckInstance();
		paramsInstance.dict[key] = value;
	}
	
	/// <summary>
	/// A missing key gives default(T), e.g. 0 for int; a present value of another type throws
	/// MissingReferenceException.
	/// </summary>
	public static T Get<T>(string key) {
		CheckInstance();
		if (paramsInstance.dict.ContainsKey (key)) {
			if (paramsInstance.dict[key] is T)
			{
				return (T) paramsInstance.dict [key];
			}
			else {
				throw new MissingReferenceException ("Param: Invalid type for key: " + key);
			}
		}
		else {
			return default(T);
		}
	}
	
	public static void Delete(string key) {
		CheckInstance();
		if (paramsInstance.dict.ContainsKey(key)) {
			paramsInstance.dict.Remove(key);
		}
	}
}
