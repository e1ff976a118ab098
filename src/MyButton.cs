using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Simple event listener. Attach to a collider and other objects can subscribe to its events such as OnClick or OnHover.
/// </summary>

public class MyButton : MonoBehaviour
{
	public enum Trigger
	{
		OnClick = 0,
		OnMouseOver = 1,
		OnMouseOut = 2,
		OnPress = 3,
		OnRelease = 4,
		OnDoubleClick = 5,
	}

	// Variables

	public GameObject messageTarget;												// Object that receives events
	public string functionName;														// Function to invoke on the target
	public string functionNameLongClick;											// Function to invoke on the target
	public MyButton longClickHint;
	public Trigger trigger = Trigger.OnClick;
	
	public bool includeChildren = false;									// 1. the event will propagate information to child game objects. False by default.
	public UIWidget			hintMessageAnchorWidget;								// 2. holt die x,y aus dem Button und setzt diese im long-button. Use only with y=0 center alignment

	// ==== Animation and Background
	public GameObject	background;													// how to find: first Button.TweenTarget, then the first widget

	public UIWidget[] childWidgets;													// Thier alfa will be changed

	public bool			instantLongClickEvent	= false;	// instant longclick event on the OnPress (without TouchUp and without waiting for longClickSecs)
	public float		longClickSecs			= 0;		// long click to the item 

	public AudioClip 	longClickSound;
	public AudioClip 	sendMessageSound;
	
	public float		buttonShowDelay			= 0.25f;
	public float		buttonHideDelay			= 0.1f;
	public float		buttonAlfa				= 0.6f;

	private bool mStarted = false;
	private bool mHighlighted = false;
	private bool mVisible = false;
	
	private UIButton	button;
	private UILabel		label;
	
	private Animation mAnim;
	private bool isAnimationActive;
	
	private float longClickPressedTime = 0;
	private float startTime = 0;
	private bool  _isWorking;

	// ==== Properties

	public bool ButtonVisible
	{
		get { return mVisible; }
		set { ShowHideButton(value); }
	}

	public string text
	{
		get { return (label ? label.text : string.Empty); }
		set { if (label) label.text = value; }
	}

	/// <summary>
	/// Long-click handling only applies from 1 second; below that, press and click events fire
	/// normally.
	/// </summary>
	public bool IsLongClickConfigured { get { return longClickSecs >= 1; } }

	public void ShowButtonTimeout(float secs)
	{
		// If already visible, only the timer restarts, so no second coroutine is started.
		if (!ButtonVisible) 
		{
			ButtonVisible	= true;
			StartCoroutine(_ShowButtonTimeout(secs));
		}
		else
			startTime = Time.realtimeSinceStartup;
	}
	
	System.Collections.IEnumerator _ShowButtonTimeout(float secs)
	{
		startTime = Time.realtimeSinceStartup;
		// Stays visible past secs for as long as a long press is being held.
		while (Time.realtimeSinceStartup - startTime < secs || longClickPressedTime > 0)
		{
			if (!ButtonVisible) yield break;	// gesetzt von ausserhalb
			yield return 0;
		}
		
		ButtonVisible	= false;
	}


	void Start()
	{
		mStarted 	= true;
	}

	void Awake()
	{
		button = GetComponent<UIButton>();
		label  = GetComponentInChildren<UILabel>();

		// ==== Background Object
		if (!background)
		{
			if (button)
				background = button.tweenTarget;
			
			if (!background)
			{
				UIWidget _bg = GetComponentInChildren<UIWidget>();
				background = _bg ? _bg.gameObject : null;
			}
		}

		// Starts from the active state, so setting ButtonVisible only fades when the state
		// actually changes.
		mVisible = gameObject.activeSelf;
		childWidgets = GetComponentsInChildren<UIWidget>();
		mAnim		= GetComponent<Animation>();
		// Remembers whether the animation was enabled, so re-enabling never turns on an animation
		// that was off.
		isAnimationActive = mAnim && mAnim.enabled;
	}

	// ==== Funcs

	void ShowHideButton(bool doVisible)
	{
		if (doVisible != mVisible) 
		{
			mVisible			= doVisible;
			if (mVisible)
			{
				// Activated before the fade so the tweens run; on hide the object stays active
				// until OnFinished.
				gameObject.SetActive(true);
				EnaDisableAnimation(true);
			}
			
			foreach (UIWidget _widget in childWidgets)
			{
				MyTweenAlpha _tween = MyTweenAlpha.Begin(_widget.gameObject, mVisible ? buttonShowDelay : buttonHideDelay, mVisible ? 0 : buttonAlfa, doVisible ? buttonAlfa : 0);
				if (mVisible)
					_tween.alpha=0;
				_tween.onFinished = OnFinished;
			}
		}
	}

	public void HideInstant()
	{
		mVisible = false;
		gameObject.SetActive(false);
		EnaDisableAnimation(false);
	}
	
	void EnaDisableAnimation(bool enable)
	{
		if (mAnim)
			mAnim.enabled = enable ? isAnimationActive : enable;
	}
	
	void OnFinished(UITweener tween)
	{
		// Called once per child tween; it deactivates only if still meant to be hidden, so a show
		// during fade-out is kept.
		if (gameObject.activeSelf && mVisible == false)
		{
			gameObject.SetActive(false);
			EnaDisableAnimation(false);
		}
	}

	void OnEnable ()
	{
		if (mStarted && mHighlighted)
			OnHover(UICamera.IsHighlighted(gameObject));
	}

	/// <summary>
	/// Call the listener functions.
	/// </summary>

	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if (isOver && trigger == Trigger.OnMouseOver ||
				!isOver && trigger == Trigger.OnMouseOut)
			{
				Send(false);
			}
			mHighlighted = isOver;
		}
	}

	public void OnDrag(Vector2 delta)
	{
		// This also releases the hold in _ShowButtonTimeout.
		longClickPressedTime = 0;		// Divert immediately, even before any speed calculation
	}
		
	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (IsLongClickConfigured == false)
			{
				if (isPressed && trigger == Trigger.OnPress ||
				!isPressed && trigger == Trigger.OnRelease)
				{
					Send(false);
				}
			}
			else
			{
				if (instantLongClickEvent)
				{
					if (isPressed) Send(true);
				}
				else
				{
					// Release sets 0, which ends the wait in _LongClickProcessing and makes it
					// send a normal click.
					longClickPressedTime = isPressed ? Time.realtimeSinceStartup : 0;
					if (isPressed)
						StartCoroutine(_LongClickProcessing());
				}
			}
		}
			
		// Animation is paused while pressed; OnClick turns it back on.
		if (isPressed) EnaDisableAnimation(!isPressed);
	}

	System.Collections.IEnumerator _LongClickProcessing()
	{
		// Only one long-click coroutine runs at a time; a press while one is running starts no new
		// one.
		if (!_isWorking)
		{
			_isWorking	= true;
			try
			{
				// Pressed at 10 s with longClickSecs 3, the loop runs while now < 12. The sound
				// plays at about 10 and 11, and the long click fires after about 2 s.
				while (longClickPressedTime > 0 && Time.realtimeSinceStartup + 1 < longClickPressedTime + longClickSecs)		// Notice Update-Cycle
				{
					if (longClickPressedTime > 0 && longClickSound)
						MyUtils.PlaySound(longClickSound);
					
					yield return new WaitForSeconds(1);
				}
				
				// Longpress executed
				if (longClickPressedTime > 0)
				{
					longClickPressedTime = 0;
					Send(true);
				}
				else
				{
					// With long click configured, OnClick sends nothing, so a short press gets its
					// normal click here.
					Send(false);
				}
			}
			finally
			{
				_isWorking 			= false;
			}
		}
	}

		
	#region Click/DoubleClick Events
	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick && !IsLongClickConfigured)
		{
			Send(false);
		}
		EnaDisableAnimation(true);
	}

	void OnDoubleClick ()
	{
		if (enabled && trigger == Trigger.OnDoubleClick)
		{
			Send(false);
		}
	}
	#endregion
	
	
	
	// Sends the actual notification to the target.
	void Send(bool isLongClick)
	{
		string _functionName = isLongClick ? functionNameLongClick : functionName; 
		// A missing target falls back to this object, and that choice is kept.
		if (messageTarget == null)
			messageTarget = gameObject;

		if (sendMessageSound)
			MyUtils.PlaySound(sendMessageSound);

		print("Send: "+_functionName);
		if (!string.IsNullOrEmpty(_functionName)) 
		{
			if (includeChildren) 
			{
				Transform[] trans = messageTarget.GetComponentsInChildren<Transform>();
				for (int i = 0, imax = trans.Length; i < imax; ++i) 
				{
					Transform t = trans[i];
					// The argument is this button's GameObject; DontRequireReceiver avoids errors
					// where no method matches.
					t.gameObject.SendMessage(_functionName, gameObject, SendMessageOptions.DontRequireReceiver);
				}
			}
			else 
			{
				messageTarget.SendMessage(_functionName, gameObject, SendMessageOptions.DontRequireReceiver);
			}
		}

		// Send to longClick-Hint a MyButton.ShowButtonTimeout
		if (longClickHint && !isLongClick && longClickSecs > 0.1f)		// Do it only if non long-click
		{
			// Koordinaten von diesem Button uebernehmen
			if (hintMessageAnchorWidget)
			{
				UIAnchor _anch = longClickHint.GetComponent<UIAnchor>();
				if (_anch)
					_anch.widgetContainer = hintMessageAnchorWidget;
			}
			
			// Repeated short clicks restart the hint's timer instead of stacking.
			longClickHint.ShowButtonTimeout(1.8f);
		}
	}
}
