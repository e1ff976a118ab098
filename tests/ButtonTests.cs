/*
 * Tests of MyButton and MyButtonSwitch driven by sending UI messages to their objects. A MyButton
 * relays to its target's method, by name, only on the event its trigger selects, and sends a
 * long-click method for held presses, with an optional hint. It also fades itself out and in when
 * hidden or shown. The switch swaps its sprite on click and keeps its state in PlayerPrefs, where
 * a second switch with the same key reads it. The receiver's got list holds one entry per call,
 * written as method name and sender object name.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : EngineTest
{
	/// <summary>
	/// The Button helper sets both fields, so each test reads the receiver of the target it built
	/// last.
	/// </summary>
	Receiver receiver;
	GameObject target;

	/// <summary>
	/// Builds a Receiver target, then a button aimed at it that sends OnTap and OnLong; setup runs
	/// inside the same build callback, after these defaults, so it can override them.
	/// </summary>
	MyButton Button(System.Action<MyButton> setup)
	{
		target = Build("target", go => receiver = go.AddComponent<Receiver>());
		return Build("button", go =>
		{
			go.AddComponent<UISprite>();
			MyButton button = go.AddComponent<MyButton>();
			button.messageTarget = target;
			button.functionName = "OnTap";
			button.functionNameLongClick = "OnLong";
			setup(button);
		}).GetComponent<MyButton>();
	}

	[Fact]
	public void AClickCallsTheTargetsMethodWithTheButton()
	{
		Button(b => { }).gameObject.SendMessage("OnClick");
		// The default trigger is a click, and the method gets the button's object.
		Assert.Equal(new[] { "OnTap:button" }, receiver.got);
	}

	[Theory]
	[InlineData(MyButton.Trigger.OnPress, "OnPress", true)]
	[InlineData(MyButton.Trigger.OnRelease, "OnPress", false)]
	[InlineData(MyButton.Trigger.OnMouseOver, "OnHover", true)]
	[InlineData(MyButton.Trigger.OnMouseOut, "OnHover", false)]
	public void EachTriggerSendsOnItsOwnEventOnly(MyButton.Trigger trigger, string message, bool value)
	{
		MyButton button = Button(b => b.trigger = trigger);
		// Sending the opposite press or hover value, and a plain click, must send nothing for a
		// non-click trigger.
		button.gameObject.SendMessage(message, !value);
		button.gameObject.SendMessage("OnClick");
		Assert.Empty(receiver.got);
		button.gameObject.SendMessage(message, value);
		Assert.Equal(new[] { "OnTap:button" }, receiver.got);
	}

	[Fact]
	public void ADoubleClickSendsOnlyWithItsTrigger()
	{
		MyButton button = Button(b => { });
		// A double click is ignored unless the trigger is OnDoubleClick.
		button.gameObject.SendMessage("OnDoubleClick");
		Assert.Empty(receiver.got);
		button.trigger = MyButton.Trigger.OnDoubleClick;
		button.gameObject.SendMessage("OnDoubleClick");
		Assert.Equal(new[] { "OnTap:button" }, receiver.got);
	}

	[Fact]
	public void AHeldPressSendsTheLongClickAndAShortOneTheClickWithTheHint()
	{
		GameObject anchorWidget = Build("anchor", go => go.AddComponent<UISprite>());
		anchorWidget.transform.localPosition = new Vector3(120, 0, 0);
		MyButton hint = Build("hint", go => { go.AddComponent<UILabel>(); go.AddComponent<MyButton>(); go.AddComponent<UIAnchor>(); }).GetComponent<MyButton>();
		hint.HideInstant();
		MyButton button = Button(b => { b.longClickSecs = 2; b.longClickHint = hint; b.hintMessageAnchorWidget = anchorWidget.GetComponent<UIWidget>(); });

		// The click that arrives with this press is not sent; holding the press past the
		// long-click time sends only OnLong on release and shows no hint.
		button.gameObject.SendMessage("OnPress", true);
		button.gameObject.SendMessage("OnClick");
		Frames(0.5f);
		Assert.Empty(receiver.got);
		Frames(0.6f);
		button.gameObject.SendMessage("OnPress", false);
		Assert.Equal(new[] { "OnLong:button" }, receiver.got);
		Assert.False(hint.gameObject.activeSelf);

		// A short press sends OnTap a little later, shows the hint at the anchor widget's position
		// and hides it again after 2 s.
		button.gameObject.SendMessage("OnPress", true);
		Frames(0.1f);
		button.gameObject.SendMessage("OnPress", false);
		Frames(1f);
		Assert.Equal(new[] { "OnLong:button", "OnTap:button" }, receiver.got);
		Assert.True(hint.ButtonVisible);
		Assert.Same(anchorWidget.GetComponent<UIWidget>(), hint.GetComponent<UIAnchor>().widgetContainer);
		Assert.Equal(new Vector3(120, 0, 0), hint.transform.localPosition);
		Frames(2f);
		Assert.False(hint.gameObject.activeSelf);

		receiver.got.Clear();
		// With instantLongClickEvent, OnLong goes out on the press itself, and the release and
		// click that follow send nothing.
		button.instantLongClickEvent = true;
		button.gameObject.SendMessage("OnPress", true);
		Assert.Equal(new[] { "OnLong:button" }, receiver.got);
		button.gameObject.SendMessage("OnPress", false);
		button.gameObject.SendMessage("OnClick");
		Frames(3f);
		Assert.Equal(new[] { "OnLong:button" }, receiver.got);
	}

	[Fact]
	public void IncludeChildrenSendsToEveryChildOfTheTarget()
	{
		// With includeChildren, the target and each of its children get the call.
		MyButton button = Button(b => b.includeChildren = true);
		Receiver child = Build("child", go => go.AddComponent<Receiver>(), target).GetComponent<Receiver>();
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(new[] { "OnTap:button" }, receiver.got);
		Assert.Equal(new[] { "OnTap:button" }, child.got);
	}

	[Fact]
	public void HidingFadesOutAndDeactivatesUnlessShownAgain()
	{
		MyButton button = Button(b => { });
		UISprite sprite = button.GetComponent<UISprite>();
		// Hiding fades first: the button is still active at 0.06 s and is inactive with alpha 0 by
		// 0.16 s.
		button.ButtonVisible = false;
		Frames(0.06f);
		Assert.True(button.gameObject.activeSelf);
		Frames(0.1f);
		Assert.False(button.gameObject.activeSelf);
		Assert.Equal(0f, sprite.alpha);

		// Showing starts from alpha 0; 0.3 s later the alpha is 0.6, about 2 per second.
		button.ButtonVisible = true;
		Assert.Equal(0f, sprite.alpha);
		Frames(0.3f);
		Assert.Equal(0.6f, sprite.alpha);
		button.ButtonVisible = false;
		Frames(0.04f);
		// Showing again partway through a hide cancels the deactivation, and the fade returns to
		// 0.6.
		button.ButtonVisible = true;
		Frames(0.4f);
		Assert.True(button.gameObject.activeSelf);
		Assert.Equal(0.6f, sprite.alpha);

		button.HideInstant();
		Assert.False(button.gameObject.activeSelf);
	}

	[Fact]
	public void TheSwitchFlipsItsSpriteAndKeepsItsStateUnderItsKey()
	{
		// Each call builds a new switch with the same "music" key, so the second one reads what
		// the first saved.
		System.Func<MyButtonSwitch> build = () => Build("switch", go =>
		{
			Child("image", go).AddComponent<UISlicedSprite>();
			MyButtonSwitch s = go.AddComponent<MyButtonSwitch>();
			s.spriteNameOn = "on";
			s.spriteNameOff = "off";
			s.playerPrefsKey = "music";
		}).GetComponent<MyButtonSwitch>();
		MyButtonSwitch first = build();
		Assert.Equal("on", first.buttonImage.spriteName);
		first.gameObject.SendMessage("OnClick");
		EngineHost.RunFrame(0.02f);
		Assert.Equal("off", first.buttonImage.spriteName);
		// Off is stored as 0; the default of 1 proves the key was written.
		Assert.Equal(0, PlayerPrefs.GetInt("music", 1));

		MyButtonSwitch second = build();
		// The new switch starts off from the saved 0 and shows the off sprite.
		Assert.False(second.buttonOn);
		Assert.Equal("off", second.buttonImage.spriteName);
	}
}
