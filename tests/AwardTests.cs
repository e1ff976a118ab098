/*
 * Tests of the Facebook and VK award posting on one award object. Award builds the object, sets
 * the card set and sends the test result. Answer feeds the plug-in's input dialog through standard
 * input and returns what was printed. The tests check the prompt, the post text, the single post
 * and the "already published" answer.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AwardTests : EngineTest
{
	/// <summary>
	/// This is the exact post text built from the typed name, the card set title "Pets", the app
	/// name and the result sent to the award.
	/// </summary>
	const string AwardText = "Anna has passed the test \"Pets\" in Animals for Kids (Full) with the result 3/3!";

	// MyFacebook and MyVkontakte sit on one award object: the dialog answers reach the object that
	// MyVkontakte names to the plug-in.
	GameObject Award()
	{
		// The card set names the award picture and the image path, so animalsHome appears in both.
		Params.Put("CardSet", "animalsHome");
		GameObject award = Build("Award", go =>
		{
			go.AddComponent<MyFacebook>();
			go.AddComponent<MyVkontakte>().awardTexture = Child("image", go).AddComponent<UITexture>();
		});
		EngineHost.RunFrame(0.02f);
		// The result must reach the award before any button is clicked, because it goes into the
		// post text.
		award.SendMessage("OnTestResult", "3/3");
		return award;
	}

	static string Answer(string names, System.Action click)
	{
		// The dialog reads one line per call, and an empty line or the end of input cancels it.
		System.Console.SetIn(new StringReader(names));
		return Printed(click);
	}

	[Fact]
	public void TheFacebookAwardAsksTheNamePostsOnceThenSaysPublished()
	{
		MyFacebook facebook = Award().GetComponent<MyFacebook>();
		facebook.Logout();
		string posted = Answer("Anna\n", facebook.OnFacebookBtnClick);
		Assert.Contains("Dialog: Enter the child's name [] (e.g. Anna)", posted);
		Assert.Contains("Facebook feed post: Award\n  " + AwardText, posted);
		Assert.Contains("picture: http://awards.example/awards/fb/animalsHome.png", posted);
		Assert.EndsWith("Message: Published: The award has been published. Well done!", posted.Trim());
		Assert.True(facebook.IsLoggedIn());
		// Once published, a click only prints the message; no dialog is shown.
		Assert.Equal("Message: The award has already been published", Answer("Anna\n", facebook.OnFacebookBtnClick).Trim());

		facebook.Logout();
		Assert.False(facebook.IsLoggedIn());
	}

	[Fact]
	public void TheNameOfferedIsTheLastOneSavedForTheLanguage()
	{
		MyFacebook facebook = Award().GetComponent<MyFacebook>();
		// The name is saved trimmed under a key per language, here kidname-EN.
		Answer(" Anna \n", facebook.OnFacebookBtnClick);
		Assert.Equal("Anna", PlayerPrefs.GetString("kidname-EN", null));
		Assert.Contains("[Anna]", Answer("\n", Award().GetComponent<MyFacebook>().OnFacebookBtnClick));
		Language.SwitchLanguage(LanguageCode.RU);
		// Russian has no saved name, so the dialog offers an empty one.
		Assert.Contains("[]", Answer("\n", Award().GetComponent<MyFacebook>().OnFacebookBtnClick));
	}

	[Fact]
	public void AMalformedLinkShowsTheErrorAndTheFeedDialogAddressIsEscaped()
	{
		MyFacebook facebook = Award().GetComponent<MyFacebook>();
		// A link that does not parse is reported as an error message and leaves the award
		// unpublished.
		Assert.StartsWith("Message: Error: Facebook Exception:", Printed(() => facebook.SendFacebookLink("not a link", "http://p", "n", "c", "d")));
		Assert.False(facebook.isAwardPublished);
		// Each value is URL-escaped, with ":" "/" "?" "=" as %XX and a space as "+".
		Assert.Equal("Open URL: http://www.facebook.com/dialog/feed?app_id=FACEBOOK_APP_ID&link=http%3A%2F%2Fa.b%2F%3Fx%3D1&picture=p&name=A+B&caption=c&description=d&redirect_uri=r",
			Printed(() => facebook.SendFacebookLinkGeneric("http://a.b/?x=1", "p", "A B", "c", "d", "r")).Trim());
	}

	[Fact]
	public void TheVkAwardLoadsTheImageQueuesThePostUntilLoginAndSendsItOnce()
	{
		MyVkontakte vk = Award().GetComponent<MyVkontakte>();
		Assert.Equal(16, vk.awardTexture.mainTexture.width);
		Assert.Equal(12, vk.awardTexture.mainTexture.height);
		vk.Logout();
		// While logged out the post waits; logging in happens during the click, and the post goes
		// out on a later frame.
		Assert.DoesNotContain("VK wall post", Answer("Anna\n", vk.OnVkontakteBtnClick));
		Assert.True(vk.IsLoggedIn());
		string posted = Printed(() => Frames(0.1f));
		// The queued post is sent exactly once.
		Assert.Single(Regex.Matches(posted, "VK wall post"));
		Assert.Contains("VK wall post: " + AwardText + " http://torvotor.example/?app=a\n  image: animalsHome/Images/award.png", posted);
		Assert.EndsWith("Message: Published: The award has been published. Well done!", posted.Trim());
		Assert.True(vk.isAwardPublished);
		Assert.Equal("Message: The award has already been published", Answer("Anna\n", vk.OnVkontakteBtnClick).Trim());
	}
}
