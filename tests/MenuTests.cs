/*
 * Tests for the menu level 0, each starting from a fresh load. Banner tests point BANNER_URL at a
 * temporary directory, which the WWW class here reads from disk. Send lines call a named method on
 * a named object, with an optional argument. Android calls are read back in order from
 * AndroidJavaObject.calls.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PlayTurnsTheMenuWhiteAfterOneSecond()
	{
		Run("load 0", "wait 0.1");
		Assert.True(Obj("StartMenu(Clone)").activeInHierarchy);
		Assert.Equal(Color.gray, Get<SpriteRenderer>("Pozadina").color);
		// The tap on select starts a one-second delay. At 0.9 s the play animation runs but
		// menuInt is still 0; at 1 s menuInt is 2 and Pozadina turns from gray to white.
		Run("tap select", "wait 0.9");
		Assert.Equal("play", Get<Animator>("startObj").state);
		Assert.False(thegame.loaded);
		Assert.Equal(0, thegame.menuInt);
		Run("wait 0.1");
		Assert.Equal(2, thegame.menuInt);
		Assert.Equal(Color.white, Get<SpriteRenderer>("Pozadina").color);
	}

	[Fact]
	public void MoreRateAndShareOpenTheStoreAndTheActivity()
	{
		// more opens a store search, and rate and share reach Android in that order; the two send
		// lines open the host's more-games page and a privacy page.
		Run("load 0", "tap more");
		Assert.StartsWith("https://play.google.com/store/search?q=", Application.openedURL);
		Run("tap rate", "tap share");
		Assert.Equal(new[] { "Rate", "Share" }, AndroidJavaObject.calls);
		Run("send gameControler _openMore");
		Assert.Equal("https://example.com/more-games", Application.openedURL);
		Run("send gameControler _openPrivacy");
		Assert.EndsWith("/privacy-policy/", Application.openedURL);
	}

	static string Banners(params int[] images)
	{
		var dir = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(Path.Combine(dir, "game.320x50.google.txt"), "id=com.example.other");
		foreach (int i in images)
		{
			var png = new byte[24];
			png[19] = (byte)(10 * i);
			png[23] = 5;
			File.WriteAllBytes(Path.Combine(dir, "game.320x50.google_" + i + ".png"), png);
		}
		Environment.SetEnvironmentVariable("BANNER_URL", new Uri(dir).AbsoluteUri);
		return dir;
	}

	[Fact]
	public void BannersShowOneImageAtATimeOnTheMenusBanner()
	{
		// The first image is 10 wide and is replaced after 3 s by the second, 20 wide; after Play
		// the image moves from banner0 to banner1.
		Banners(1, 2, 3);
		Run("load 0", "wait 0.2");
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.other", BannerDownloader.linkToOpen);
		Assert.True(Obj("banner0").activeSelf);
		Assert.False(Obj("banner1").activeSelf);
		Assert.Equal(10, Get<Image>("banner0").sprite.rect.width);
		Run("wait 3");
		Assert.Equal(20, Get<Image>("banner0").sprite.rect.width);
		Run("tap select", "wait 4");
		Assert.False(Obj("banner0").activeSelf);
		Assert.True(Obj("banner1").activeSelf);
	}

	[Fact]
	public void BannersSkipAFailedImageAndShowNothingWithoutTheirList()
	{
		// With only images 1 and 3 present, image 2 fails and is skipped, leaving widths 10 and
		// 30; without the list file nothing loads and both banners stay hidden.
		var dir = Banners(1, 3);
		Run("load 0", "wait 0.2");
		Assert.Equal(new[] { 10f, 30f }, Get<BannerDownloader>("BannerDownloader").bannerSprites.Select(s => s.rect.width));
		Assert.True(Obj("banner0").activeSelf);
		File.Delete(Path.Combine(dir, "game.320x50.google.txt"));
		Run("load 0", "wait 0.2");
		Assert.Empty(Get<BannerDownloader>("BannerDownloader").bannerSprites);
		Assert.False(Obj("banner0").activeSelf || Obj("banner1").activeSelf);
	}

	[Fact]
	public void SignInShowsTheUserAndReportsTheSavedTotal()
	{
		// The saved total of 7 is read into _gplay.ukupnometkova and reported to the leaderboard
		// on sign-in. The label shows Environment.UserName, and each gps_login_logoff toggles the
		// sign-in state.
		PlayerPrefs.SetInt("ukupnometkova", 7);
		Run("load 0");
		Assert.Equal(7, _gplay.ukupnometkova);
		Assert.Equal("SIGN OUT \n " + Environment.UserName, Get<Text>("label").text);
		Assert.Equal(96, Get<Image>("btn_GPlogin").sprite.rect.width);
		Assert.Equal(7, PlayGamesPlatform.Instance.best["YOUR_LEADERBOARD_ID"]);
		Run("send _gplay gps_login_logoff");
		Assert.False(Social.localUser.authenticated);
		Run("send _gplay gps_login_logoff");
		Assert.True(Social.localUser.authenticated);
	}

	[Fact]
	public void FlashIsForcedOffWithoutPermissionAndAskedFor()
	{
		// Without camera permission, a saved FlashUkljucen of 1 is reset to 0 within 1.3 s. Asking
		// then goes to Android and leaves the flash off until the answer "true" arrives, which
		// turns it on and saves 1.
		PlayerPrefs.SetInt("FlashUkljucen", 1);
		Run("load 0", "wait 1.3");
		Assert.Equal(0, PlayerPrefs.GetInt("FlashUkljucen"));
		Run("on InGamePanel", "send gameControler AskForCameraPremission");
		Assert.Contains("RequestCameraPremission", AndroidJavaObject.calls);
		Assert.Equal(0, gameControler.Instance.FlashTurnedOn);
		Run("send gameControler GivePremissionToCameraFromAS true");
		Assert.Equal("FLASH ON", Get<Text>("flashLabel").text);
		Assert.Equal(1, PlayerPrefs.GetInt("FlashUkljucen"));
	}

	[Fact]
	public void FlashKeptWithPermissionTogglesAndAnswersAreParsed()
	{
		PlayerPrefs.SetInt("FlashUkljucen", 1);
		// permission true grants the camera permission before the level loads, so the saved 1 is
		// kept and each AskForCameraPremission toggles the flash without asking Android.
		Run("permission true", "load 0", "wait 1.3", "on InGamePanel");
		Assert.Equal(1, gameControler.Instance.FlashTurnedOn);
		Run("send gameControler AskForCameraPremission");
		Assert.Equal("FLASH OFF", Get<Text>("flashLabel").text);
		Assert.Equal(0, PlayerPrefs.GetInt("FlashUkljucen"));
		Run("send gameControler AskForCameraPremission");
		Assert.Equal("FLASH ON", Get<Text>("flashLabel").text);
		Assert.DoesNotContain("RequestCameraPremission", AndroidJavaObject.calls);
		Run("send gameControler GivePremissionToCameraFromAS false");
		Assert.False(gameControler.hasCameraPremission);
		// The answer must be a boolean literal: "false" clears hasCameraPremission and "yes"
		// throws FormatException.
		Assert.Throws<FormatException>(() => gameControler.Instance.GivePremissionToCameraFromAS("yes"));
	}

	[Fact]
	public void InGamePanelHidesTheStartMenuUntilClosed()
	{
		Run("load 0", "on InGamePanel");
		Assert.False(Obj("StartMenu(Clone)").activeSelf);
		Assert.Equal("da", PlayerPrefs.GetString("PauzaZaPrviINT"));
		Run("off InGamePanel");
		Assert.True(Obj("StartMenu(Clone)").activeSelf);
	}

	[Fact]
	public void WheelStartsAtTheGunSpinsOnceAndLoadsIt()
	{
		// With GunInt 2 the wheel starts near 65.4° and has turned to about 65.1° after 2 s.
		// Setting menuSpin._sceneLoad after Play lets the next frames load level 3 and set menuInt
		// to 3.
		scene.GunInt = 2;
		Run("load 0");
		Assert.Equal(65.4, Obj("wheel").transform.rotation.eulerAngles.z, 1);
		Assert.Equal(-2.4, Obj("cornerLeft").transform.position.y, 3);
		Assert.Equal(4, Obj("cornerRight").transform.position.x, 3);
		Run("wait 2");
		Assert.Equal(65.1, Obj("wheel").transform.rotation.eulerAngles.z, 1);
		Run("tap select", "wait 1");
		menuSpin._sceneLoad = true;
		Run("wait 0.1");
		Assert.Equal(3, thegame.menuInt);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void MenuHolderStepsToNineAndStays()
	{
		// The first tap shows state "1", and nine more taps, ten in all, end on "9", so the holder
		// stops at nine.
		Run("load 0", "tap menuButton");
		Assert.Equal("1", Get<Animator>("menuHolder").state);
		for (int i = 0; i < 9; i++)
			Run("tap menuButton");
		Assert.Equal("9", Get<Animator>("menuHolder").state);
	}

	[Fact]
	public void SmallBehavioursTurnBobAndSort()
	{
		// After 0.1 s the rotator is at 24° about y and the bobber's height is 10·sin(t/5), where
		// t is the time since load; label1000 draws at order 5 in layer "1000".
		Run("load 0", "wait 0.1");
		Assert.Equal(24, Obj("rotator").transform.rotation.eulerAngles.y, 3);
		Assert.Equal(10 * Math.Sin(Time.timeSinceLevelLoad / 5), Obj("bobber").transform.position.y, 3);
		Assert.Equal(5, Get<Renderer>("label1000").sortingOrder);
		Assert.Equal("1000", Get<Renderer>("label1000").sortingLayerName);
	}
}
