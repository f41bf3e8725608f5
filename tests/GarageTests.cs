/*
 * Checks the bus garage panel opened from the main menu: browsing buses, buying with the UserCash
 * balance, the buy and not-enough-cash dialogs, selecting an owned bus to start GamePlay, the
 * video reward, the unlock-all purchase and the way back. Ownership is read from PlayerPrefs keys
 * of the form BusNStatus, where 1 means owned. Dialogs are confirmed gone only after a one-second
 * frame.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Game;

public class GarageTests
{
	[Fact]
	public void BrowsingMovesTheBusToTheShowcaseAndShowsItsLock()
	{
		// The garage opens on Bus1 with no left arrow.
		BusSelectionScriptNew garage = Garage();
		Assert.True(garage.Bus1.activeSelf);
		Assert.False(garage.leftButton.activeSelf);

		// One right click hides Bus1, moves Bus2 to the showcase point and shows its lock, buy
		// button and price.
		garage.rightButtonClicked();
		Host.Frame(0.02f);
		Assert.False(garage.Bus1.activeSelf);
		Assert.True(garage.Bus2.activeSelf);
		Assert.Equal(garage.position.position, garage.Bus2.transform.position);
		Assert.True(garage.Locked.activeSelf && garage.BuyButton.activeSelf && garage.unlockAll.activeSelf);
		Assert.Equal("2000XP", garage.BusPriceText.text);
		Assert.True(garage.leftButton.activeSelf);

		// Eight more clicks reach Bus10; prices follow the bus number (2000, 8000 and 10000 XP for
		// buses 2, 8 and 10), and the right arrow hides at the last bus.
		for (int bus = 3; bus <= 10; bus++)
			garage.rightButtonClicked();
		Host.Frame(0.02f);
		Assert.Equal("10000XP", garage.BusPriceText.text);
		Assert.False(garage.rightButton.activeSelf);

		garage.LeftButtonClicked();
		garage.LeftButtonClicked();
		Assert.True(garage.Bus8.activeSelf);
		Assert.Equal(garage.position.position, garage.Bus8.transform.position);
		Assert.Equal("8000XP", garage.BusPriceText.text);
	}

	[Fact]
	public void BuyingWithEnoughCashUnlocksAndDeducts()
	{
		// 2000 cash equals Bus2's price, so the purchase succeeds and leaves exactly 0.
		BusSelectionScriptNew garage = Garage(() => PlayerPrefs.SetInt("UserCash", 2000));
		garage.rightButtonClicked();
		garage.BuyButtonClicked();
		Assert.True(garage.BuyDialog.activeSelf);
		Assert.False(garage.mainMenu.activeSelf);
		// While the buy dialog is up, the arrows are hidden after a frame.
		Host.Frame(0.02f);
		Assert.False(garage.leftButton.activeSelf || garage.rightButton.activeSelf);
		// No restores the main menu at once; the dialog stays active until a second has passed,
		// and nothing is bought.
		garage.NoButtonClickedBuyDialog();
		Assert.True(garage.mainMenu.activeSelf);
		Host.Frame(1f);
		Assert.False(garage.BuyDialog.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Bus2Status"));

		garage.BuyButtonClicked();
		garage.YesButtonClickedBuyDialog();
		Assert.Equal(1, PlayerPrefs.GetInt("Bus2Status"));
		Assert.Equal(0, PlayerPrefs.GetInt("UserCash"));
		Assert.Equal("0", garage.cashText.text);
		Assert.False(garage.Locked.activeSelf);
		Host.Frame(1f);
		Assert.False(garage.BuyDialog.activeSelf);
		// Browsing away and back re-reads the status: an owned bus shows no lock, no buy button
		// and an empty price.
		garage.rightButtonClicked();
		garage.LeftButtonClicked();
		Assert.False(garage.Locked.activeSelf || garage.BuyButton.activeSelf);
		Assert.Equal("", garage.BusPriceText.text);
	}

	[Fact]
	public void TooLittleCashOpensTheNotEnoughDialogUntilOk()
	{
		// 1999 is one short of the 2000 price, so only the not-enough-cash dialog opens and the
		// cash is untouched.
		BusSelectionScriptNew garage = Garage(() => PlayerPrefs.SetInt("UserCash", 1999));
		garage.rightButtonClicked();
		garage.BuyButtonClicked();
		Assert.True(garage.NotEnoughCashDialog.activeSelf);
		Assert.False(garage.BuyDialog.activeSelf);
		garage.OkButtonNotEnoughCash();
		Assert.True(garage.Locked.activeSelf && garage.mainMenu.activeSelf);
		Host.Frame(1f);
		Assert.False(garage.NotEnoughCashDialog.activeSelf);
		Assert.Equal(1999, PlayerPrefs.GetInt("UserCash"));
	}

	[Fact]
	public void SelectingAnOwnedBusShowsTheAdThenLoadsGamePlay()
	{
		BusSelectionScriptNew garage = Garage();
		// Select on locked Bus2 opens the not-enough-cash dialog and stores no SelectedBus.
		garage.rightButtonClicked();
		garage.SelectButtonClicked();
		Assert.True(garage.NotEnoughCashDialog.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedBus"));

		garage.LeftButtonClicked();
		// Bus1 is selectable from the start; the loading image shows, the interstitial comes at
		// 0.5 s while the menu scene is still loaded, and GamePlay has loaded by 1.1 s.
		garage.SelectButtonClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedBus"));
		Assert.True(GameObject.Find("Loading").GetComponent<Image>().enabled);
		Host.Frame(0.5f);
		Assert.Equal(1, GoogleMobileAdsDemoScript.interstitialsShown);
		Assert.Equal("Main Bus Selection", Application.loadedLevelName);
		Host.Frame(0.6f);
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void VideoButtonShowsWhenReadyAndOnlyAFinishedVideoPays()
	{
		// Menu start-up makes an ad ready, so the video button shows; a finished video adds 500
		// (1200 → 1700) and updates the cash text, while skipped or failed videos add nothing.
		BusSelectionScriptNew garage = Garage(() => PlayerPrefs.SetInt("UserCash", 1200));
		Assert.True(garage.VideoButton.activeSelf);
		garage.VideoButtonClicked();
		Assert.Equal(1700, PlayerPrefs.GetInt("UserCash"));
		Assert.Equal("1700", garage.cashText.text);
		Advertisement.viewerResult = ShowResult.Skipped;
		garage.VideoButtonClicked();
		Advertisement.viewerResult = ShowResult.Failed;
		garage.VideoButtonClicked();
		Assert.Equal(1700, PlayerPrefs.GetInt("UserCash"));

		// Building the scene without Game.Load and disabling the menu before its first frame keeps
		// its start-up from running, so no ad is ready and the button stays hidden.
		Host.Reset();
		Scenes.Build("Main Bus Selection");
		MainMenuScriptNew menu = Find<MainMenuScriptNew>();
		menu.enabled = false;
		menu.BusSelection.SetActive(true);
		Host.Frame(0.02f);
		Assert.False(menu.BusSelection.GetComponent<BusSelectionScriptNew>().VideoButton.activeSelf);
	}

	[Fact]
	public void APurchaseOnRecordUnlocksEveryBus()
	{
		BusSelectionScriptNew garage = Garage();
		Assert.Equal(0, PlayerPrefs.GetInt("Bus2Status"));

		// InAppDone 1 marks every bus from 2 to 10 as owned when the garage opens and hides the
		// unlock-all, lock and buy controls.
		garage = Garage(() => PlayerPrefs.SetInt("InAppDone", 1));
		for (int bus = 2; bus <= 10; bus++)
			Assert.Equal(1, PlayerPrefs.GetInt("Bus" + bus + "Status"));
		Assert.False(garage.unlockAll.activeSelf || garage.Locked.activeSelf || garage.BuyButton.activeSelf);
	}

	[Fact]
	public void BackReturnsToTheMainMenuWithTheOverlayHidden()
	{
		// BGG is false before the load; after Back the main menu panel returns and the tap overlay
		// stays hidden.
		BusSelectionScriptNew garage = Garage(() => BGScript.BGG = false);
		garage.BackButtonClicked();
		Host.Frame(0.02f);
		Assert.True(garage.MainMenuG.activeSelf);
		Assert.False(garage.BusSelectiong.activeSelf);
		BGScript overlay = Find<BGScript>();
		Assert.False(overlay.BG.activeSelf || overlay.btn.activeSelf);
	}
}
