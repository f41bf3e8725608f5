/*
 * Checks the main menu scene: its start-up state and ad setup, the rate dialog shown by visit
 * count or by Escape, the mode and setting panels, the exit dialog and its ad fallback, the
 * slideshow, the tap overlay and the menu camera's easing. Host records opened URLs, quit requests
 * and key presses, so these calls can be asserted without leaving the test.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void StartShowsTheMainPanelResetsTheModeAndStartsAds()
	{
		// modeno 4, left from an earlier challenge, is reset to 0 by the menu's start-up, which
		// also makes an ad ready.
		MainMenuScriptNew menu = Menu(() =>
		{
			ChallengeStartScript.modeno = 4;
			PlayerPrefs.SetInt("sound2", 3);
		});
		Assert.True(menu.MainMenu.activeSelf);
		Assert.False(menu.BusSelection.activeSelf);
		Assert.True(menu.MainMenuButtons.activeSelf);
		Assert.Equal(0, ChallengeStartScript.modeno);
		Assert.True(Advertisement.IsReady());
		Assert.Equal(2, PlayerPrefs.GetInt("sound"));
		Assert.Equal(2, PlayerPrefs.GetInt("ShowRateDialog"));
		Assert.False(menu.RateUsDialog.activeSelf);
	}

	[Fact]
	public void RateDialogShowsOnEveryThirdVisitUntilRated()
	{
		// ShowRateDialog 3 brings up the rate dialog and hides the menu buttons; with AlreadyRated
		// set, a value of 6 shows nothing.
		MainMenuScriptNew menu = Menu(() => PlayerPrefs.SetInt("ShowRateDialog", 3));
		Assert.True(menu.RateUsDialog.activeSelf);
		Assert.False(menu.MainMenuButtons.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));

		menu = Menu(() =>
		{
			PlayerPrefs.SetInt("ShowRateDialog", 6);
			PlayerPrefs.SetInt("AlreadyRated", 1);
		});
		Assert.False(menu.RateUsDialog.activeSelf);
	}

	[Fact]
	public void MenuButtonsSwitchModeSelectionAndPanels()
	{
		MainMenuScriptNew menu = Menu();
		// Play opens mode selection and Back closes it; Carrier stores SelectedMode 1 and Free
		// stores 2.
		menu.PlayButtonClicked();
		Assert.True(menu.ModeSelection.activeSelf);
		menu.BackButtonClicked();
		Assert.False(menu.ModeSelection.activeSelf);

		menu.PlayButtonClicked();
		menu.CarrierModeClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedMode"));
		Assert.False(menu.ModeSelection.activeSelf);
		Assert.True(menu.SettingMode.activeSelf && menu.panellMode.activeSelf);
		Assert.False(menu.panellMain.activeSelf);
		menu.FreeModeClicked();
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedMode"));

		// The setting button swaps the mode panel for the main panel.
		menu.OnSettingClicked();
		Assert.True(menu.panellMain.activeSelf);
		Assert.False(menu.panellMode.activeSelf);
	}

	[Fact]
	public void EscapeShowsTheRateDialogLikeAndLaterCloseItAfterASecond()
	{
		MainMenuScriptNew menu = Menu();
		// Escape on the menu opens the rate dialog with its Show animation; Like stores
		// AlreadyRated, opens the store page and plays Close.
		Host.PressKey(KeyCode.Escape);
		Host.Frame(0.02f);
		Assert.True(menu.RateUsDialog.activeSelf);
		Assert.True(menu.Objanim.GetBool("Show"));

		menu.LikeButtonClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
		Assert.StartsWith("https://play.google.com/store/apps/details", Host.OpenedUrl);
		Assert.True(menu.Objanim.GetBool("Close"));
		Assert.True(menu.MainMenuButtons.activeSelf);

		menu.ShowRateDialog();
		// Later restores the buttons at once, but the dialog is still active at 0.5 s and is gone
		// by 1.5 s.
		menu.LaterButtonClicked();
		Assert.True(menu.MainMenuButtons.activeSelf);
		Host.Frame(0.5f);
		Assert.True(menu.RateUsDialog.activeSelf);
		Host.Frame(1f);
		Assert.False(menu.RateUsDialog.activeSelf);
	}

	[Fact]
	public void ExitDialogShowsAnAdFirstYesQuitsNoCloses()
	{
		MainMenuScriptNew menu = Menu();
		// With a Unity ad ready, Quit shows that ad rather than an interstitial, then opens the
		// exit dialog.
		menu.QuitButtonClicked();
		Assert.Equal(1, Advertisement.shown);
		Assert.Equal(0, GoogleMobileAdsDemoScript.interstitialsShown);
		Assert.True(menu.ExitDialog.activeSelf);
		Assert.False(menu.MainMenuButtons.activeSelf);

		// No restores the buttons at once; the dialog closes within a second.
		menu.NoButtonClicked();
		Assert.True(menu.MainMenuButtons.activeSelf);
		Host.Frame(1f);
		Assert.False(menu.ExitDialog.activeSelf);

		menu.YesButtonClicked();
		Assert.True(Host.QuitRequested);
		menu.MoreAppsButtonClicked();
		Assert.StartsWith("https://play.google.com/store/apps/dev", Host.OpenedUrl);
	}

	[Fact]
	public void ExitDialogFallsBackToTheInterstitialWhenNoAdIsReady()
	{
		// Building the scene without running a frame skips the menu's start-up, so no Unity ad is
		// ready and the exit dialog falls back to one interstitial.
		Host.Reset();
		Scenes.Build("Main Bus Selection");
		Find<MainMenuScriptNew>().ShowExitDialog();
		Assert.Equal(0, Advertisement.shown);
		Assert.Equal(1, GoogleMobileAdsDemoScript.interstitialsShown);
	}

	[Fact]
	public void SlideshowShowsOneImageAtATimeEverySixSeconds()
	{
		Menu();
		MainMenuAnimationScript slides = Find<MainMenuAnimationScript>();
		// img1 is listed twice, so the fifth check proves the cycle wraps after four 6 s steps.
		GameObject[] images = { slides.img1, slides.img2, slides.img3, slides.img4, slides.img1 };
		for (int i = 0; i < 5; i++)
		{
			Assert.True(images[i].activeSelf);
			// Among the four distinct images, exactly one is active at each step.
			Assert.Single(images[..4], o => o.activeSelf);
			Host.Frame(6f);
		}
	}

	[Fact]
	public void TapHidesTheOverlayAndSwapsTheSoundIcons()
	{
		Menu(() => BGScript.BGG = false);
		BGScript overlay = Find<BGScript>();
		Host.Frame(0.02f);
		Assert.True(overlay.BG.activeSelf);
		// Tap hides the overlay and its button and swaps sound0 for sound1.
		overlay.Tap();
		Assert.False(overlay.BG.activeSelf || overlay.btn.activeSelf || overlay.sound0.activeSelf);
		Assert.True(overlay.sound1.activeSelf);
	}

	[Fact]
	public void MenuCameraEasesTowardTheMount()
	{
		Host.Reset();
		MenuCamControl cam = Scenes.Add<MenuCamControl>("MenuCamera");
		Transform mount = Scenes.Obj("Mount").transform;
		// Worked easing: each 0.02 s frame closes a tenth of the remaining gap, so x goes 0 → 1
		// (gap 10) → 1.9 (gap 9).
		mount.position = new Vector3(10, 0, 0);
		cam.setMount(mount);
		Host.Frame(0.02f);
		Assert.Equal(1f, cam.transform.position.x, 3);
		Host.Frame(0.02f);
		Assert.Equal(1.9f, cam.transform.position.x, 3);
	}
}
