// Stand-in for the NGUI toolkit for Unity: the widgets, tweens and helpers that the project calls,
// doing their work on the engine stand-in, with no rendering.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public float alpha { get; set; } = 1f;

	// Asks the panel to rebuild the widget's geometry; with no renderer there is nothing to rebuild.
	public void MarkAsChanged() { }
}

public class UILabel : UIWidget
{
	public string text;
	public int lineWidth;
}

public class UISprite : UIWidget
{
	public string spriteName;

	// Snaps the position to whole pixels.
	public void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3((float)System.Math.Round(p.x), (float)System.Math.Round(p.y), p.z);
	}
}

public class UISlicedSprite : UISprite { }

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Material material;
}

public class UIButton : MonoBehaviour
{
	GameObject mTweenTarget;

	// Its own object when unset.
	public GameObject tweenTarget
	{
		get { return mTweenTarget ? mTweenTarget : gameObject; }
		set { mTweenTarget = value; }
	}
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	string mDefaultText = string.Empty;

	// The label shows the default text while it shows the old one, as an empty input does.
	public string defaultText
	{
		get { return mDefaultText; }
		set
		{
			if (label && label.text == mDefaultText) label.text = value;
			mDefaultText = value;
		}
	}
}

public class UIPanel : MonoBehaviour
{
	public float alpha { get; set; } = 1f;
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight;

	// 1, or the nearest parent UIRoot's manualHeight over the screen's height when it has one.
	public static float GetPixelSizeAdjustment(GameObject go)
	{
		UIRoot root = NGUITools.FindInParents<UIRoot>(go);
		return root != null && root.manualHeight > 0 ? (float)root.manualHeight / Screen.height : 1f;
	}
}

public class UIAnchor : MonoBehaviour
{
	public UIWidget widgetContainer;

	void Update()
	{
		if (widgetContainer) transform.localPosition = widgetContainer.transform.localPosition;
	}
}

public class UICamera : MonoBehaviour
{
	public static bool IsHighlighted(GameObject go) { return go && EngineHost.hoveredObject == go; }
}

// Measures time unscaled, so that tweens run while the game is paused.
public class IgnoreTimeScale : MonoBehaviour
{
	float mLastTime;

	void OnEnable() { mLastTime = Time.realtimeSinceStartup; }

	protected float UpdateRealTimeDelta()
	{
		float delta = Time.realtimeSinceStartup - mLastTime;
		mLastTime = Time.realtimeSinceStartup;
		return delta;
	}
}

public abstract class UITweener : IgnoreTimeScale
{
	public delegate void OnFinished(UITweener tween);

	public OnFinished onFinished;
	public float duration = 1f;
	float mFactor;

	// Advances by unscaled time; at the end it disables itself and reports.
	void Update()
	{
		mFactor = duration > 0f ? mFactor + UpdateRealTimeDelta() / duration : 1f;
		bool finished = mFactor >= 1f;
		Sample(mFactor, finished);
		if (finished)
		{
			enabled = false;
			if (onFinished != null) onFinished(this);
		}
	}

	public void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp(factor, 0f, 1f), isFinished); }

	protected abstract void OnUpdate(float factor, bool isFinished);

	// Reuses or adds the tween on the object and restarts it.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mFactor = 0f;
		comp.duration = duration;
		comp.enabled = true;
		return comp;
	}
}

public static class NGUITools
{
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }
}
