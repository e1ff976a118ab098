/*
 * Tests of the smaller components. Each component is built with Build and driven by RunFrame or
 * Frames, and the test checks the positions, scales, alphas or texts it sets. The expected numbers
 * assume a 1000 by 800 screen unless a test sets another resolution. Several tests check a
 * boundary case: a zero-length tween, a margin above half, a component with no label, or a data
 * holder with empty lists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ComponentTests : EngineTest
{
	[Fact]
	public void ALabelTakesItsTextAndWidthAndFadesOutThenDeactivates()
	{
		MyLabel label = Build("label", go => { go.AddComponent<UILabel>(); go.AddComponent<MyLabel>().lineWidthScreenPercent = 0.5f; }).GetComponent<MyLabel>();
		UILabel uiLabel = label.GetComponent<UILabel>();
		// 0.5 of the screen width gives 500 on the 1000-wide screen.
		Assert.Equal(500, uiLabel.lineWidth);
		label.text = "Well done";
		Assert.Equal("Well done", uiLabel.text);

		label.Visible = false;
		// A hidden label fades out and is inactive within 0.3 s; HideInstant deactivates it at
		// once.
		Frames(0.3f);
		Assert.False(label.gameObject.activeSelf);
		label.Visible = true;
		Frames(1f);
		Assert.True(label.gameObject.activeSelf);
		Assert.Equal(1f, uiLabel.alpha);
		label.HideInstant();
		Assert.False(label.gameObject.activeSelf);
	}

	[Fact]
	public void AlphaTweenMovesAPanelOverItsDurationAndAZeroDurationJumps()
	{
		UIPanel panel = Build("panel", go => go.AddComponent<UIPanel>()).GetComponent<UIPanel>();
		// The alpha reaches about 0.5 halfway through the 1 s, and the final value when the time
		// is up.
		MyTweenAlpha tween = MyTweenAlpha.Begin(panel.gameObject, 1f, 0f, 1f);
		Frames(0.5f);
		Assert.InRange(panel.alpha, 0.45f, 0.55f);
		Frames(0.6f);
		Assert.Equal(1f, panel.alpha);
		// The tween disables itself once it reaches the end.
		Assert.False(tween.enabled);

		UILabel widget = Build("widget", go => go.AddComponent<UILabel>()).GetComponent<UILabel>();
		MyTweenAlpha.Begin(widget.gameObject, 0f, 1f, 0.25f);
		// With a zero duration, the final alpha of 0.25 is set at once.
		Assert.Equal(0.25f, widget.alpha);
	}

	[Fact]
	public void StarsShowTheSavedResultOfTheSetAndLanguageAndHideWithoutOne()
	{
		Texture2D filled = new Texture2D(110, 100), empty = new Texture2D(50, 100);
		// The result is stored under "stars:" plus the card set plus "-" plus the language.
		PlayerPrefs.SetInt("stars:animalsHome-EN", 2);
		LittleStars stars = Build("stars", go =>
		{
			for (int i = 0; i < 3; i++) Child("star" + i, go).AddComponent<UITexture>();
			MainMenuItem item = go.AddComponent<MainMenuItem>();
			item.cardSetId = "animalsHome";
			LittleStars s = go.AddComponent<LittleStars>();
			s.mainMenuItem = item;
			s.imageStarFilled = filled;
			s.imageStarEmpty = empty;
		}).GetComponent<LittleStars>();
		UITexture[] textures = stars.GetComponentsInChildren<UITexture>();
		// The saved result 2 gives two filled stars and one empty one.
		Assert.Equal(new Texture[] { filled, filled, empty }, textures.Select(t => t.mainTexture));
		// Scale is the filled texture's size times 0.55: 110 × 0.55 = 60.5 and 100 × 0.55 = 55.
		Assert.Equal(new Vector3(60.5f, 55, 1), textures[0].transform.localScale);
		Assert.Equal(new Vector3(65, -100, 0), textures[2].transform.localPosition);

		// A set with no saved result disables every star texture.
		stars.DisplayStars("animalsForest");
		Assert.All(textures, t => Assert.False(t.enabled));
	}

	[Fact]
	public void TheCardTestButtonPlaysTheNameOrAppliesTheAspectFactor()
	{
		Screen.SetResolution(1024, 768, true);
		StudyCard card = Build("card", go => { go.AddComponent<UITexture>().mainTexture = new Texture2D(200, 100); go.AddComponent<StudyCard>().cardInfo = StudyCards.GetAdvertCards()[0]; }).GetComponent<StudyCard>();
		CardSelector selector = Build("selector", go => go.AddComponent<CardSelector>().selectedCard = card).GetComponent<CardSelector>();
		TestButtonPress press = Build("test", go => go.AddComponent<TestButtonPress>().cardSelector = selector).GetComponent<TestButtonPress>();
		// With loadCard left on, a click plays the sound of the selected card's name.
		Assert.Equal("Sound: zHuman", Printed(() => press.gameObject.SendMessage("OnClick")).Trim());

		press.loadCard = false;
		press.gameObject.SendMessage("OnClick");
		// 591.36 is 0.77 × 768, and the width is twice that, the 2:1 ratio of the 200 by 100
		// texture.
		Assert.Equal(new Vector3(1182.72f, 591.36f, 1), card.transform.localScale);
	}

	[Fact]
	public void TheDragCameraMovesAgainstTheDragAndWithTheScrollWhileItsForwarderIsOn()
	{
		GameObject camera = Build("camera", go => go.AddComponent<MyDraggableCamera>());
		GameObject area = Build("area", go => go.AddComponent<MyDragCamera>(), camera);
		area.SendMessage("OnPress", true);
		area.SendMessage("OnDrag", new Vector2(10, 5));
		// The camera moves against the drag: a drag of (10, 5) moves it by (-10, -5).
		Assert.Equal(new Vector3(-10, -5, 0), camera.transform.localPosition);
		area.SendMessage("OnScroll", 0.1f);
		// A scroll of 0.1 moves it up by 10, taking y from -5 to 5.
		Assert.Equal(new Vector3(-10, 5, 0), camera.transform.localPosition);

		area.GetComponent<MyDragCamera>().enabled = false;
		// With the forwarder disabled, drags no longer reach the camera.
		area.SendMessage("OnDrag", new Vector2(10, 5));
		Assert.Equal(new Vector3(-10, 5, 0), camera.transform.localPosition);
	}

	[Fact]
	public void RelativeMovePlacesByScreenPercentWithMirrorAndFlip()
	{
		FullScreenRelativeMove move = Build("move", go => go.AddComponent<FullScreenRelativeMove>().relativePos = new Vector3(50, 25, 0)).GetComponent<FullScreenRelativeMove>();
		EngineHost.RunFrame(0.02f);
		// 50% of 1000 is 500 and 25% of 800 is 200.
		Assert.Equal(new Vector3(500, 200, 0), move.transform.localPosition);
		move.mirrorHorizontal = true;
		move.mirrorVertical = true;
		EngineHost.RunFrame(0.02f);
		Assert.Equal(new Vector3(-500, -200, 0), move.transform.localPosition);
		move.mirrorHorizontal = move.mirrorVertical = false;
		move.flipXY = true;
		EngineHost.RunFrame(0.02f);
		// flipXY swaps the percents: 25% of 1000 is 250 and 50% of 800 is 400.
		Assert.Equal(new Vector3(250, 400, 0), move.transform.localPosition);
	}

	[Fact]
	public void RelativeMoveTakesThePercentBackFromAMovedObject()
	{
		FullScreenRelativeMove move = Build("move", go => go.AddComponent<FullScreenRelativeMove>()).GetComponent<FullScreenRelativeMove>();
		EngineHost.RunFrame(0.02f);
		move.transform.localPosition = new Vector3(100, 80, 0);
		EngineHost.RunFrame(0.02f);
		// A moved object gives its percents back: 100 of 1000 and 80 of 800 are both 10%, and the
		// next frame keeps the position.
		Assert.Equal(10f, move.relativePos.x, 3);
		Assert.Equal(10f, move.relativePos.y, 3);
		EngineHost.RunFrame(0.02f);
		Assert.Equal(new Vector3(100, 80, 0), move.transform.localPosition);
	}

	[Fact]
	public void ScrollerTakesTheScreenWidthLessItsMarginsOnAResolutionChange()
	{
		GameObject target = new GameObject("frame");
		GameObject scroller = Build("scroller", go => { ScrollerFrameResize s = go.AddComponent<ScrollerFrameResize>(); s.target = target.transform; s.margineX = 0.1f; });
		EngineHost.RunFrame(0.02f);
		// The width minus a 0.1 margin on each side: 1000 × (1 − 0.2) = 800.
		Assert.Equal(800f, target.transform.localScale.x, 3);
		Screen.SetResolution(500, 800, true);
		EngineHost.RunFrame(0.02f);
		// The new 500 width gives 500 × 0.8 = 400.
		Assert.Equal(400f, target.transform.localScale.x, 3);
		scroller.GetComponent<ScrollerFrameResize>().margineX = 0.7f;
		Screen.SetResolution(1280, 800, true);
		EngineHost.RunFrame(0.02f);
		// A 0.7 margin would give 1280 × (1 − 1.4), which is below zero, so the scale stops at 0.
		Assert.Equal(0f, target.transform.localScale.x, 3);
	}

	[Fact]
	public void CameraReadoutShowsSizeAndTheWorldPointOfTheCorner()
	{
		UILabel label = Build("label", go => go.AddComponent<UILabel>()).GetComponent<UILabel>();
		Camera cam = Build("camera", go => go.AddComponent<Camera>()).GetComponent<Camera>();
		Build("test", go => { CameraTest t = go.AddComponent<CameraTest>(); t.cam = cam; t.label = label; });
		EngineHost.RunFrame(0.02f);
		// The lower-left corner's world point is minus half of each screen size.
		Assert.Equal("Cam:1000x800  wp:-500x-400", label.text);
	}

	[Fact]
	public void FrameRateIsShownEachHalfSecondAndNeedsALabel()
	{
		UILabel label = Build("fps", go => { go.AddComponent<UILabel>(); go.AddComponent<FpsDisplay>(); }).GetComponent<UILabel>();
		Frames(0.4f);
		// Nothing is shown before 0.5 s; the first readout, 50.00, matches frames of 0.02 s.
		Assert.Equal(string.Empty, label.text);
		Frames(0.2f);
		Assert.Equal("FrameRate = 50.00", label.text);

		FpsDisplay alone = Build("alone", go => go.AddComponent<FpsDisplay>()).GetComponent<FpsDisplay>();
		EngineHost.RunFrame(0.02f);
		// Without a UILabel, the display disables itself on its first frame.
		Assert.False(alone.enabled);
	}

	[Fact]
	public void SmoothedFrameTimeMovesATenthAndGrowsATenthOnASpike()
	{
		Build("time", go => go.AddComponent<MyTime>());
		EngineHost.RunFrame(0.02f);
		Assert.Equal(0.02f, MyTime.deltaTime, 5);
		EngineHost.RunFrame(0.03f);
		// It moves a tenth of the way: 0.02 + (0.03 − 0.02) × 0.1 = 0.021.
		Assert.Equal(0.021f, MyTime.deltaTime, 5);
		EngineHost.RunFrame(0.1f);
		// A 0.1 s spike grows it by only a tenth: 0.021 × 1.1 = 0.0231.
		Assert.Equal(0.0231f, MyTime.deltaTime, 5);
	}

	[Fact]
	public void LabelRefreshMarksTheLabelOneFrameLater()
	{
		UILabel label = Build("label", go => go.AddComponent<UILabel>()).GetComponent<UILabel>();
		OnEnableTest test = Build("test", go => go.AddComponent<OnEnableTest>().label = label).GetComponent<OnEnableTest>();
		test.updateNow = true;
		// The refresh is asked for in the first frame but marks the label only in the next.
		Assert.DoesNotContain("label.MarkAsChanged", Logged(() => EngineHost.RunFrame(0.02f)));
		Assert.Contains("label.MarkAsChanged", Logged(() => EngineHost.RunFrame(0.02f)));
	}

	[Fact]
	public void AutoDisableDeactivatesTheObjectOnAwakeWhenEnabled()
	{
		// Enabled by default, the component deactivates its object while it is being built.
		Assert.False(Build("on", go => go.AddComponent<AutoDisableObjectOnAwake>()).activeSelf);
		Assert.True(Build("off", go => go.AddComponent<AutoDisableObjectOnAwake>().EnableAutoDisable = false).activeSelf);
	}

	[Fact]
	public void SleepTimeoutIsNeverSleepOrTheSystemSetting()
	{
		Build("never", go => go.AddComponent<SetDisplaySleepTimeout>().NeverSleep = true);
		EngineHost.RunFrame(0.02f);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Build("system", go => go.AddComponent<SetDisplaySleepTimeout>());
		EngineHost.RunFrame(0.02f);
		// Built later, a component with NeverSleep off sets the system setting back.
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
	}

	[Fact]
	public void DataHoldersComeWithTheirSerializedFields()
	{
		GameObject go = new GameObject("holders");
		// The serialized lists start empty rather than null.
		Assert.Empty(go.AddComponent<ObjList>().ObjectList);
		MyObbDownloader downloader = go.AddComponent<MyObbDownloader>();
		Assert.Empty(downloader.DownloaderWindowObjectsToEnable);
		Assert.Empty(downloader.DownloaderWindowObjectsToDisable);
	}
}
