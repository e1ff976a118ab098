/*
 * Wraps a UILabel with fading show and hide. Setting Visible activates the object, tweens alpha
 * between 0 and alfa, and deactivates the object when a hide tween finishes. The label's line
 * width can follow a share of the screen width.
 */
using UnityEngine;

public class MyLabel : MonoBehaviour
{
	public	float		lineWidthScreenPercent;
	public	UILabel		uiLabel;

	public	float		showDelay = 0.8f;
	public	float		hideDelay = 0.2f;
	public	float		alfa	  = 1.0f;

	private bool mVisible = false;

	void Awake()
	{
		// Mirrors the starting active state, so the first Visible change compares against how the
		// object actually is.
		mVisible	= gameObject.activeSelf;
		if (!uiLabel)
		{
			uiLabel	= GetComponent<UILabel>();
			if (!uiLabel)
				throw new MissingComponentException("Must be attached to UILabel component");
		}
		
		ApplyScreenWidthPercent();
	}
	
	// ==== Properties
	public string text
	{
		get
		{
			if (uiLabel)
				return uiLabel.text;
			return string.Empty;
		}
		
		set
		{
			if (uiLabel)
				uiLabel.text = value;
		}
	}

	public bool Visible
	{
		get { return mVisible; }
		set { ShowHide(value); }
	}

	void ShowHide(bool doVisible)
	{
		if (doVisible != mVisible) 
		{
			mVisible = doVisible;
			if (mVisible)
				gameObject.SetActive(true);
			
			if (!uiLabel)
			{
				uiLabel	= GetComponent<UILabel>();
				if (!uiLabel)
					throw new MissingComponentException("Must be attached to UILabel component");
			}

			ApplyScreenWidthPercent();
			MyTweenAlpha _tween = MyTweenAlpha.Begin(uiLabel.gameObject, mVisible ? showDelay : hideDelay, mVisible ? 0 : alfa, doVisible ? alfa : 0);
			if (mVisible)
				_tween.alpha=0;
			_tween.onFinished = OnFinished;
		}
	}

	void ApplyScreenWidthPercent()
	{
		// lineWidthScreenPercent is a fraction: 0.5 on a 1024-wide screen with adjustment 1 gives
		// 512. Values at or below 0.01 leave the width untouched.
		if (uiLabel && lineWidthScreenPercent > 0.01f)
		{
			float _pas = UIRoot.GetPixelSizeAdjustment(gameObject);
			uiLabel.lineWidth = (int) (Screen.width * _pas * lineWidthScreenPercent);
		}
	}

	void OnFinished(UITweener tween)
	{
		// Show tweens also end here, so the object is deactivated only while the label is meant to
		// be hidden.
		if (mVisible == false)
			gameObject.SetActive(false);
	}

	public void HideInstant()
	{
		mVisible = false;
		gameObject.SetActive(false);
	}
}
