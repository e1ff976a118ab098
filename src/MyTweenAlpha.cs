/*
 * An NGUI tween that lerps alpha between from and to, writing it to a UIPanel on this object or,
 * if there is none, to the first UIWidget found on it or its children.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/MyTweenAlpha")]
public class MyTweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	Transform mTrans;
	UIWidget mWidget;
	UIPanel mPanel;

	/// <summary>
	/// Tweened alpha value.
	/// </summary>

	public float alpha
	{
		get
		{
			if (mWidget != null) return mWidget.alpha;
			if (mPanel != null) return mPanel.alpha;
			return 0f;
		}
		set
		{
			if (mWidget != null) mWidget.alpha = value;
			else if (mPanel != null) mPanel.alpha = value;
		}
	}

	void Awake ()
	{
		mPanel = GetComponent<UIPanel>();
		if (mPanel == null) mWidget = GetComponentInChildren<UIWidget>();
	}

	/// <summary>
	/// Interpolate and update the alpha.
	/// </summary>

	override protected void OnUpdate (float factor, bool isFinished) { alpha = Mathf.Lerp(from, to, factor); }
	
	public static MyTweenAlpha Begin(GameObject go, float duration, float fromAlpha, float toAlpha) {
		MyTweenAlpha comp = UITweener.Begin<MyTweenAlpha>(go, duration);
		comp.from = fromAlpha;
		comp.to = toAlpha;

		// A zero or negative duration jumps straight to the end value and disables the tween, so
		// it never animates.
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}		
}
