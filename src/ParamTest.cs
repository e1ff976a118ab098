using UnityEngine;

public class ParamTest : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		
		Params.Put ("Test", "Hello!!!");
		string s = Params.Get<string>("Test");
		if (s != null) {
			Debug.Log (s);
		}
		
		// The stored value is a string, so Get<int> throws MissingReferenceException here.
		int n = Params.Get<int>("Test");
		Debug.Log (n);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
