/*
 * Drives the localization components through the engine host. Each widget is built with its
 * localized component and key, and the language is switched by a flag click or by
 * Language.SwitchLanguage. The text, sprite, texture and flag alpha are then checked.
 * DictionaryReader's parsing rules and Debug.LogFormat are pinned down on their own.
 */
using System.Collections.Generic;
using System.Text;
using ExtensionMethods;
using UnityEngine;
using Xunit;

public class LocalizationTests : EngineTest
{
	/// <summary>
	/// The key is set inside Build, so it is in place when MyLocalizedUIWidget wakes and the first
	/// text is already localized.
	/// </summary>
	static GameObject Localized<T>(string name, string key, GameObject parent = null) where T : UIWidget, new()
	{
		return Build(name, go => { go.AddComponent<T>(); go.AddComponent<MyLocalizedUIWidget>().key = key; }, parent);
	}

	static GameObject Selector(LanguageCode code)
	{
		return Build("flag " + code, go => { go.AddComponent<UISprite>(); go.AddComponent<LanguageSelectorSprite>().languageCode = code; });
	}

	[Fact]
	public void ARussianFlagClickTurnsLabelsInputsSpritesAndFlagsToRussian()
	{
		GameObject en = Selector(LanguageCode.EN), ru = Selector(LanguageCode.RU);
		UILabel label = Localized<UILabel>("tile", "animalsHome").GetComponent<UILabel>();
		GameObject input = Build("input", go => go.AddComponent<UIInput>());
		UILabel placeholder = Localized<UILabel>("Label", "KIDNAME_EXAMPLE", input).GetComponent<UILabel>();
		input.GetComponent<UIInput>().label = placeholder;
		// Given an empty key, the sprite is expected to show flag_en and, after the switch,
		// flag_ru.
		UISprite sprite = Localized<UISprite>("FLAG_SPRITE", string.Empty).GetComponent<UISprite>();
		Assert.Equal("Pets", label.text);
		Assert.Equal("flag_en", sprite.spriteName);
		Assert.Equal(1f, en.GetComponent<UISprite>().alpha);
		Assert.Equal(0f, ru.GetComponent<UISprite>().alpha);

		// No frame runs after the click, so every awake localized widget and flag must update
		// within the click itself.
		ru.SendMessage("OnClick");
		Assert.Equal(LanguageCode.RU, Language.CurrentLanguage());
		Assert.Equal("Домашние животные", label.text);
		Assert.Equal("например, Аня", input.GetComponent<UIInput>().defaultText);
		Assert.Equal("flag_ru", sprite.spriteName);
		Assert.Equal(0f, en.GetComponent<UISprite>().alpha);
		Assert.Equal(1f, ru.GetComponent<UISprite>().alpha);
	}

	[Fact]
	public void AMissingKeyShowsTheKey()
	{
		Assert.Equal("NO_SUCH_KEY", Localized<UILabel>("label", "NO_SUCH_KEY").GetComponent<UILabel>().text);
	}

	[Fact]
	public void LocalizedTextureFollowsTheLanguageAndStaysWhenNoneExists()
	{
		UITexture buy = Build("buy", go => { go.AddComponent<UITexture>(); go.AddComponent<MyLocalizedUITexture>(); }).GetComponent<UITexture>();
		Texture kept = new Texture2D(1, 1);
		UITexture other = Build("other", go => { go.AddComponent<UITexture>().mainTexture = kept; go.AddComponent<MyLocalizedUITexture>().resourceName = "none"; }).GetComponent<UITexture>();
		// The two textures are told apart only by width. The resource named none yields no
		// texture, so other keeps the one it was given.
		Assert.Equal(4, buy.mainTexture.width);
		Language.SwitchLanguage(LanguageCode.RU);
		Assert.Equal(6, buy.mainTexture.width);
		Assert.Equal("buy", buy.mainTexture.name);
		Assert.Same(kept, other.mainTexture);
	}

	[Fact]
	public void ASelectorOnANonSpriteThrows()
	{
		GameObject go = Build("label", g => { g.AddComponent<UILabel>(); g.AddComponent<LanguageSelectorSprite>(); });
		// Building does not throw; only the explicit ShowHideSprite call must, because the object
		// has no UISprite.
		Assert.Throws<MissingReferenceException>(() => go.GetComponent<LanguageSelectorSprite>().ShowHideSprite());
	}

	[Fact]
	public void DictionaryReadsKeyValueLines()
	{
		// Comment lines are detected before trimming, so the indented one survives with key "//
		// spaced". Keys and values are trimmed, and a backslash-n pair becomes a newline. The
		// later A overwrites 1 with 2. Lines with an empty key or value are dropped, and only the
		// first '=' splits url.
		byte[] text = Encoding.UTF8.GetBytes("// comment=1\r\n\r\n A = 1 \r\nB=x\\ny\nA=2\n=v\nk=\n  // spaced=3\nurl=a=b");
		Dictionary<string, string> dict = new DictionaryReader(text).ReadDictionary();
		Assert.Equal(new Dictionary<string, string> { { "A", "2" }, { "B", "x\ny" }, { "// spaced", "3" }, { "url", "a=b" } }, dict);

		// Values that fail to parse as float, like g, are skipped.
		Dictionary<string, float> floats = new DictionaryReader(Encoding.UTF8.GetBytes("f = 1.5\r\ng=abc\n//h=1\ni=-2")).ReadDictionaryFloat();
		Assert.Equal(new Dictionary<string, float> { { "f", 1.5f }, { "i", -2f } }, floats);
	}

	[Fact]
	public void ReadLineSkipsBlankLinesAndEndsWithNull()
	{
		DictionaryReader reader = new DictionaryReader(Encoding.UTF8.GetBytes("one\r\n\r\ntwo"));
		// The blank line is skipped. canRead turns false once the last line is read, and ReadLine
		// then gives null.
		Assert.Equal("one", reader.ReadLine());
		Assert.True(reader.canRead);
		Assert.Equal("two", reader.ReadLine());
		Assert.False(reader.canRead);
		Assert.Null(reader.ReadLine());
		Assert.False(new DictionaryReader((byte[])null).canRead);
	}

	[Fact]
	public void LogFormatLogsTheFormattedLine()
	{
		Assert.Equal("1 apple(s)", Logged(() => new UnityEngine.Debug().LogFormat("{0} {1}(s)", 1, "apple")).Trim());
	}
}
