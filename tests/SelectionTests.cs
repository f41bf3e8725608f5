/*
 * Checks the environment picker and the two level selection screens, each of which adds its script
 * to a loaded scene and has its object arrays wired by hand. Each choice is written to
 * GameConstants or PlayerPrefs before the next scene is loaded.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class SelectionTests
{
	[Fact]
	public void EnvironmentButtonSavesTheChoiceAndLoadsBusSelection()
	{
		Load("Environment Selection");
		// Button 3 stores environment 3 and loads BusSelection; Back goes to MainMenu.
		EnvironmentHandler environments = Scenes.Add<EnvironmentHandler>("Environments");
		environments.EnvironmentButtonClicked(3);
		Assert.Equal(3, GameConstants.enviormentNo);
		Assert.Equal("BusSelection", Application.loadedLevelName);
		environments.BackButtonClicked();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelGridLocksShowsStarsAndPlaysOnlyUnlockedLevels()
	{
		// totalLevels 2 unlocks levels 1 and 2; level 3 has stars stored but stays locked, so it
		// shows none.
		Load("MainMenu", () =>
		{
			PlayerPrefs.SetInt("totalLevels", 2);
			PlayerPrefs.SetInt("level1stars", 3);
			PlayerPrefs.SetInt("level2stars", 1);
			PlayerPrefs.SetInt("level3stars", 2);
		});
		LevelSelectionScript grid = Scenes.Add<LevelSelectionScript>("LevelSelection");
		grid.locks = Objs("Lock", 10);
		grid.LVL = Objs("LevelPanel", 10);
		grid.BButton = Objs("LevelButton", 10);
		grid.playbtn = Scenes.Obj("Play");
		grid.Stars = Objs("Stars", 10);
		// Each Stars holder gets three inactive Star children, which Lit counts below.
		foreach (GameObject stars in grid.Stars)
			for (int i = 0; i < 3; i++)
				Scenes.Obj("Star", stars.transform, false);
		Host.Frame(0.02f);
		Assert.Equal(new[] { false, false, true }, grid.locks.Take(3).Select(l => l.activeSelf));
		int Lit(GameObject stars) => Enumerable.Range(0, 3).Count(i => stars.transform.GetChild(i).gameObject.activeSelf);
		Assert.Equal(new[] { 3, 1, 0 }, grid.Stars.Take(3).Select(Lit));

		// Buttons are zero-based: index 2 is level 3, stored as CurrentLevel 3 but locked, so Play
		// stays hidden; index 1 shows Play and highlights only panel and button 1.
		grid.LevelButtonClicked(2);
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.False(grid.playbtn.activeSelf);
		grid.LevelButtonClicked(1);
		Assert.True(grid.playbtn.activeSelf);
		Assert.Equal(new[] { false, true, false }, grid.LVL.Take(3).Select(l => l.activeSelf));
		Assert.Equal(new[] { false, true, false }, grid.BButton.Take(3).Select(l => l.activeSelf));

		// Play shows the loading image, an interstitial at 0.5 s and, by 1.1 s, Level2, the
		// CurrentLevel set by the last click.
		grid.playbtnclick();
		Assert.True(GameObject.Find("Loading").GetComponent<Image>().enabled);
		Host.Frame(0.5f);
		Assert.Equal(1, GoogleMobileAdsDemoScript.interstitialsShown);
		Host.Frame(0.6f);
		Assert.Equal("Level2", Application.loadedLevelName);
		grid.BackButtonClicked();
		Assert.Equal("BusSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelScrollSavesTheLevelAndLoadsEnvironmentSelection()
	{
		Load("MainMenu");
		LevelSelectionScriptScroll scroll = Scenes.Add<LevelSelectionScriptScroll>("LevelScroll");
		Image loading = GameObject.Find("Loading").GetComponent<Image>();
		// The scroll list is zero-based too: index 4 stores CurrentLevel 5 and goes straight to
		// Environment Selection with the loading image on.
		scroll.LevelButtonClicked(4);
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.True(loading.enabled);
		Assert.Equal("Environment Selection", Application.loadedLevelName);
		scroll.BackButtonClicked();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
