/*
 * Checks the Params store and the components that change scenes: menu tiles, the escape key, and
 * delayed and fading loads. Loads are queued and happen during a later frame, so each test runs
 * frames before reading the active build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests : EngineTest
{
	static int Scene { get { return SceneManager.GetActiveScene().buildIndex; } }

	[Fact]
	public void ParamsGiveTypedValuesBackAndDefaultsForMissingKeys()
	{
		Params.Put("count", 3);
		Assert.Equal(3, Params.Get<int>("count"));
		Params.Delete("count");
		Assert.Equal(0, Params.Get<int>("count"));
		Assert.Null(Params.Get<string>("count"));
	}

	[Fact]
	public void AWrongTypeThrowsAndParamTestLogsIt()
	{
		Params.Put("text", "Hello");
		// Get with a type the stored value lacks throws rather than converting. ParamTest's first
		// frame logs its greeting and that same exception.
		Assert.Throws<MissingReferenceException>(() => Params.Get<int>("text"));
		Build("params", go => go.AddComponent<ParamTest>());
		string log = Logged(() => EngineHost.RunFrame(0.02f));
		Assert.Contains("Hello!!!", log);
		Assert.Contains("MissingReferenceException: Param: Invalid type for key: Test", log);
	}

	[Fact]
	public void AMenuTileClickPutsTheCardSetAndLoadsTheStudyCards()
	{
		Build("tile", go => go.AddComponent<MainMenuItem>().cardSetId = "animalsHome").SendMessage("OnClick");
		Assert.Equal("animalsHome", Params.Get<string>("CardSet"));
		EngineHost.RunFrame(0.02f);
		Assert.Equal(Levels.StudyCards, Scene);
	}

	[Fact]
	public void ASelectedLevelLoadsAtTheEndOfTheFrameAndEscapeGoesBack()
	{
		GameObject old = new GameObject("old");
		Levels.SelectLevel(Levels.About);
		// SelectLevel only queues the load. Objects from the old scene are gone afterwards, as
		// Unity's bool check on old shows.
		Assert.Equal(Levels.MainMenu, Scene);
		EngineHost.RunFrame(0.02f);
		Assert.Equal(Levels.About, Scene);
		Assert.False(old);

		Build("back", go => go.AddComponent<ProcessBackKey>().backLevelNo = Levels.Settings);
		EngineHost.RunFrame(0.02f);
		Assert.Equal(Levels.About, Scene);
		EngineHost.PressKey("escape");
		EngineHost.RunFrame(0.02f);
		Assert.Equal(Levels.Settings, Scene);

		Build("kept", go => { ProcessBackKey k = go.AddComponent<ProcessBackKey>(); k.backLevelNo = Levels.MainMenu; k.processBackKey = false; });
		EngineHost.PressKey("escape");
		// This object has processBackKey false, so five 0.02 s frames after escape leave Settings
		// in place.
		Frames(0.1f, 0.02f);
		Assert.Equal(Levels.Settings, Scene);
	}

	[Fact]
	public void ADelayedLoadWaitsItsScaledDelay()
	{
		Build("delayed", go => { LoadLevelDelayed d = go.AddComponent<LoadLevelDelayed>(); d.delay = 1f; d.scene = Levels.About; });
		Time.timeScale = 0f;
		// The delay counts scaled time, so nothing happens while timeScale is 0. After that, 45
		// frames reach 0.9 s, short of 1 s, and ten more pass it.
		Frames(2f);
		Assert.Equal(Levels.MainMenu, Scene);
		Time.timeScale = 1f;
		Frames(0.9f);
		Assert.Equal(Levels.MainMenu, Scene);
		Frames(0.2f);
		Assert.Equal(Levels.About, Scene);
	}

	[Fact]
	public void AFadeLoadFadesInLoadsFadesOutAndRemovesItsOverlay()
	{
		GameObject old = new GameObject("old");
		CanvasGroup group = null;
		GameObject overlay = Build("overlay", go =>
		{
			group = go.AddComponent<CanvasGroup>();
			LoadSceneFade fade = go.AddComponent<LoadSceneFade>();
			fade.canvasToDelete = go;
			fade.canvasGroup = group;
			fade.scene = Levels.Exam;
			fade.duration = 0.5f;
		});
		// With duration 0.5, alpha is about half after 0.25 s and full by 0.6 s, yet the load
		// comes later. The overlay survives the load, fades out and is then destroyed.
		Frames(0.25f);
		Assert.InRange(group.alpha, 0.4f, 0.7f);
		Frames(0.35f);
		Assert.Equal(1f, group.alpha);
		Assert.Equal(Levels.MainMenu, Scene);
		Frames(0.8f);
		Assert.Equal(Levels.Exam, Scene);
		Assert.False(old);
		Assert.True(overlay);
		Assert.InRange(group.alpha, 0.01f, 0.99f);
		Frames(0.7f);
		Assert.Equal(0f, group.alpha);
		Assert.False(overlay);
	}
}
