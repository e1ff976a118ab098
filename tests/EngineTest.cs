using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine stand-in afresh, as a new start of the game would; the 31 s frame
// lets AppInfo's cached answers about installed apps expire.
public abstract class EngineTest : IDisposable
{
	protected EngineTest()
	{
		EngineHost.Reset();
		Screen.SetResolution(1000, 800, true);
		EngineHost.RunFrame(31f);
	}

	public void Dispose() { EngineHost.Reset(); }

	// As a scene load does: the components' fields are set before they wake.
	protected static GameObject Build(string name, Action<GameObject> setup, GameObject parent = null)
	{
		GameObject go = Child(name, parent);
		go.SetActive(false);
		setup(go);
		go.SetActive(true);
		return go;
	}

	protected static GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	protected static void Frames(float seconds, float frame = 0.02f)
	{
		for (float t = frame; t < seconds + frame / 2; t += frame) EngineHost.RunFrame(frame);
	}

	protected static string Printed(Action action) { return Capture(action, Console.Out, Console.SetOut); }
	protected static string Logged(Action action) { return Capture(action, Console.Error, Console.SetError); }

	static string Capture(Action action, TextWriter old, Action<TextWriter> set)
	{
		StringWriter writer = new StringWriter();
		set(writer);
		try { action(); }
		finally { set(old); }
		return writer.ToString();
	}
}

// A message receiver, as a scene's own scripts are.
public class Receiver : MonoBehaviour
{
	public System.Collections.Generic.List<string> got = new System.Collections.Generic.List<string>();

	void OnTap(GameObject sender) { got.Add("OnTap:" + sender.name); }
	void OnLong(GameObject sender) { got.Add("OnLong:" + sender.name); }
}
