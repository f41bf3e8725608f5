/*
 * Drives the gameplay scene through its static flags, PlayerPrefs and timed frames to check level
 * start, controls, the time trial, the fail and complete sequences, video rewards, end-screen
 * buttons and challenge zones. Each test rebuilds the scene through Game.Load or Game.Level.
 * Static fields such as GameplayScript.isTime outlive a scene, so tests that set them clear them
 * before returning. Timing is checked by advancing Host.Frame by chosen seconds and asserting what
 * has or has not changed at each boundary.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Game;

public class GameplayTests
{
	/// <summary>
	/// Unity's GameObject.Find returns only active objects, so this reports whether a named object
	/// exists and is active.
	/// </summary>
	static bool Shown(string name) => GameObject.Find(name) != null;
	/// <summary>
	/// The fail and complete images are checked through Image.enabled rather than activeSelf; a
	/// missing object throws here instead of giving false.
	/// </summary>
	static bool ImageOn(string name) => GameObject.Find(name).GetComponent<Image>().enabled;

	[Fact]
	public void LevelStartLoadsTheEnvironmentAndResetsTheLevel()
	{
		// The setup sets the mode, start, complete and fail flags before the load, so the
		// assertions below prove that loading the level resets each of them.
		Load("GamePlay", () =>
		{
			ChallengeStartScript.modeno = 7;
			GameplayScript.isGameStarted = GameplayScript.isGameComplete = true;
			StuntFinalPosition.fail = ColliderForGameOver.fail = true;
		});
		// With modeno 7 the level spawns the shared environment plus the matching Parker Stunts7
		// clone; the reload with modeno 11 asserts only the environment clone.
		Assert.True(Shown("Multi Game Env(Clone)") && Shown("Parker Stunts7(Clone)"));
		GameplayScript game = Find<GameplayScript>();
		Assert.False(GameplayScript.isGameStarted || GameplayScript.isGameComplete);
		Assert.False(StuntFinalPosition.fail || ColliderForGameOver.fail);
		Assert.All(game.GameButtons, b => Assert.False(b.activeSelf));
		// The level clock starts at 120 seconds, which the time-trial tests below count down from.
		Assert.Equal(120, GameplayScript.currentTime);

		Load("GamePlay", () => ChallengeStartScript.modeno = 11);
		Assert.True(Shown("Multi Game Env(Clone)"));
	}

	[Fact]
	public void ObjectivePausesAndOkStartsTheLevelWithTheChosenControls()
	{
		// Controls value 2 selects the steering layout checked after OK; until then the objective
		// dialog keeps time frozen at timeScale 0.
		Load("GamePlay", () => PlayerPrefs.SetInt("Controls", 2));
		ObjectiveDialogScript objective = Find<ObjectiveDialogScript>();
		Assert.Equal(0, Time.timeScale);
		Assert.True(objective.ObjectiveDialog.activeSelf);
		objective.OkButtonClicked();
		Assert.Equal(1, Time.timeScale);
		Assert.True(GameplayScript.isGameStarted);
		Assert.True(objective.Steering.activeSelf && objective.down.activeSelf && objective.skipButton.activeSelf);
		Assert.False(objective.LeftButton.activeSelf || objective.RightButton.activeSelf || objective.tilt.activeSelf);
		// The dialog is still active right after OK and is gone 1.5 s later, so it is hidden after
		// a delay rather than at once.
		Host.Frame(1.5f);
		Assert.False(objective.ObjectiveDialog.activeSelf);

		Load("GamePlay");
		// Without an OK press, a ControlOnScript wired to GameButtons slots 0, 1, 2, 4 and 11
		// starts the game on its own.
		ControlOnScript controls = Scenes.Add<ControlOnScript>("Controls");
		GameObject[] buttons = Find<GameplayScript>().GameButtons;
		(controls.LeftButton, controls.RightButton, controls.Steering, controls.down, controls.tilt) = (buttons[0], buttons[1], buttons[2], buttons[4], buttons[11]);
		Time.timeScale = 1;
		Host.Frame(0.02f);
		// The game has not started after 0.52 s but has by 1.12 s, so the script waits between
		// those times; with no Controls value set here, it enables only tilt.
		Host.Frame(0.5f);
		Assert.False(GameplayScript.isGameStarted);
		Host.Frame(0.6f);
		Assert.True(GameplayScript.isGameStarted);
		Assert.True(controls.tilt.activeSelf);
		Assert.False(controls.LeftButton.activeSelf || controls.Steering.activeSelf || controls.down.activeSelf);
	}

	[Fact]
	public void ButtonControlsShowTheArrowsAndTiltSetsItsFlag()
	{
		// Controls value 1 is the arrow-button layout; the second load leaves Controls unset,
		// which gives tilt and stores tiltEnabled as 1.
		Load("GamePlay", () => PlayerPrefs.SetInt("Controls", 1));
		ObjectiveDialogScript objective = Find<ObjectiveDialogScript>();
		objective.OkButtonClicked();
		Assert.True(objective.LeftButton.activeSelf && objective.RightButton.activeSelf && objective.down.activeSelf);
		Assert.False(objective.Steering.activeSelf || objective.tilt.activeSelf);

		Load("GamePlay");
		objective = Find<ObjectiveDialogScript>();
		objective.OkButtonClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("tiltEnabled"));
		Assert.True(objective.tilt.activeSelf);
	}

	[Fact]
	public void TimeTrialCountsDownWhileRunningAndFailsOnceAtZero()
	{
		// isTime makes this a time trial; isGamePaused is static and is cleared so that a pause
		// left by another test cannot stop the clock.
		GameplayScript game = Level(setup: () =>
		{
			GameplayScript.isTime = true;
			PauseMenuScript.isGamePaused = false;
		});
		// Worked clock: 120 − 44.6 = 75.4 s shows as 1 : 15, and ten more seconds leave 65.4 s,
		// shown as 1 : 05, so the text drops fractions.
		Host.Frame(44.6f);
		Assert.Equal("1 : 15", game.TimeText.text);
		Host.Frame(10f);
		Assert.Equal("1 : 05", game.TimeText.text);
		// While isGamePaused is set, ten seconds of frames leave the clock unchanged.
		PauseMenuScript.isGamePaused = true;
		Host.Frame(10f);
		Assert.Equal("1 : 05", game.TimeText.text);
		PauseMenuScript.isGamePaused = false;

		// 66 s takes the clock from 65.4 below zero; the fail image and StuntFinalPosition.fail
		// are checked one frame later.
		Host.Frame(66f);
		Host.Frame(0.02f);
		Assert.True(ImageOn("failImg"));
		Assert.True(StuntFinalPosition.fail);
		// Another 302 s after failing still counts a single interstitial, so running out of time
		// fails only once.
		Host.Frame(2f);
		Host.Frame(300f);
		Assert.Equal(1, GoogleMobileAdsDemoScript.interstitialsShown);
		// isTime is static and outlives the scene, so it is cleared for the tests that follow.
		GameplayScript.isTime = false;
	}

	[Fact]
	public void FailShowsTheImageThenTheWaitThenTheAdAndDialogAndPaysPoints()
	{
		// crash holds the points earned in the level; on failure they are added to UserCash (250 +
		// 50 = 300) and crash is zeroed.
		GameplayScript game = Level(setup: () =>
		{
			PlayerPrefs.SetInt("crash", 250);
			PlayerPrefs.SetInt("UserCash", 50);
		});
		FailScript3 zone = Scenes.Add<FailScript3>("FailZone");
		// Entering the fail zone at once sets ColliderForGameOver.fail, stops the follow camera,
		// shows the fail image and hides every game button.
		Enter(zone, Player);
		Assert.True(ColliderForGameOver.fail);
		Assert.False(GameObject.Find("Main Camera").GetComponent<EVP.VehicleCameraController>().enabled);
		Assert.True(ImageOn("failImg"));
		Assert.All(game.GameButtons, b => Assert.False(b.activeSelf));
		// Sequence: the fail image for 1 s, then the please-wait panel for 1 s, then the
		// interstitial and the animated fail dialog.
		Host.Frame(1f);
		Assert.False(ImageOn("failImg"));
		Assert.True(game.plzwait.activeSelf);
		Host.Frame(1f);
		Assert.False(game.plzwait.activeSelf);
		Assert.Equal(1, GoogleMobileAdsDemoScript.interstitialsShown);
		Assert.True(game.GameFailDialog.activeSelf && game.GameFailDialog.GetComponent<Animator>().GetBool("Show"));
		Assert.Equal(300, PlayerPrefs.GetInt("UserCash"));
		Assert.Equal(0, PlayerPrefs.GetInt("crash"));
		// After failing, time runs at 0.01 rather than stopping.
		Assert.Equal(0.01f, Time.timeScale);
		// A second entry into the same zone and a long wait add no further interstitial.
		Enter(zone, Player);
		Host.Frame(300f);
		Assert.Equal(1, GoogleMobileAdsDemoScript.interstitialsShown);

		// A freshly loaded level clears the fail state, so a new zone fires again.
		Level();
		Enter(Scenes.Add<FailScript3>("FailZone"), Player);
		Assert.True(ImageOn("failImg"));
	}

	[Fact]
	public void OtherFailZonesFailOnlyForThePlayer()
	{
		Level();
		// ColliderHandler ignores a collider that is not the player: the fail image stays off for
		// a plain Car collider.
		Collider car = Scenes.Add<Collider>("Car");
		ColliderHandler handler = Scenes.Add<ColliderHandler>("Obstacle");
		Enter(handler, car);
		Assert.False(ImageOn("failImg"));
		Enter(handler, Player);
		Assert.True(ImageOn("failImg"));

		// GameFailedScript2 freezes time at 0 and activates its own dialog directly.
		GameFailedScript2 water = Scenes.Add<GameFailedScript2>("Water");
		water.dia = Scenes.Obj("FailDialog", null, false);
		Enter(water, Player);
		Assert.Equal(0, Time.timeScale);
		Assert.True(water.dia.activeSelf);
	}

	[Fact]
	public void CompletePaysPointsAndTheLevelBonusAndUnlocksTheNextLevel()
	{
		// CurrentLevel equals totalLevels, so the finished level is the furthest one reached and
		// completing it raises totalLevels from 2 to 3.
		GameplayScript game = Level("stunt3", () =>
		{
			PlayerPrefs.SetInt("crash", 100);
			PlayerPrefs.SetInt("CurrentLevel", 2);
			PlayerPrefs.SetInt("totalLevels", 2);
		});
		// The complete zone is entered through its Transform; SendMessage only needs its
		// GameObject.
		Enter(GameObject.Find("CompleteZone").transform, Player);
		Assert.True(GameObject.Find("Bus").GetComponent<Rigidbody>().isKinematic);
		Assert.False(GameObject.Find("Main Camera").GetComponent<EVP.VehicleCameraController>().enabled);
		Assert.True(ImageOn("completeImg"));
		// The complete dialog is not up after 1 s but is after 2 s, when the level sound is
		// switched off and one interstitial has been counted.
		Host.Frame(1f);
		Assert.False(game.GameCompleteDialog.activeSelf);
		Host.Frame(1f);
		Assert.True(game.GameCompleteDialog.activeSelf);
		Assert.False(game.ssound.activeSelf);
		Assert.Equal(1, GoogleMobileAdsDemoScript.interstitialsShown);
		// From an empty UserCash, 3100 = 100 crash points + a 3000 bonus for this level.
		Assert.Equal(3100, PlayerPrefs.GetInt("UserCash"));
		Assert.Equal(3, PlayerPrefs.GetInt("totalLevels"));
		// One more second after the dialog appears, time is stopped entirely.
		Host.Frame(1f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothingAndGamePlayPaysNoBonus()
	{
		// totalLevels 3 with no CurrentLevel set is a replay of an earlier level; GamePlay adds no
		// bonus, and with crash unset nothing reaches UserCash.
		GameplayScript game = Level(setup: () => PlayerPrefs.SetInt("totalLevels", 3));
		game.GameCompleteforAdsCalling();
		Host.Frame(2f);
		Assert.Equal(0, PlayerPrefs.GetInt("UserCash"));
		Assert.Equal(3, PlayerPrefs.GetInt("totalLevels"));
	}

	[Fact]
	public void AFinishedVideoResumesPlay()
	{
		// 121 s runs the 120 s clock out, 0.02 s registers the fail and 2 s brings up the end
		// screen before the video offer is used.
		GameplayScript game = Level(setup: () => GameplayScript.isTime = true);
		Host.Frame(121f);
		Host.Frame(0.02f);
		Host.Frame(2f);
		// Initializing in test mode makes an ad ready; viewerResult sets the result the shown
		// video reports.
		Advertisement.Initialize("test", true);
		Advertisement.viewerResult = ShowResult.Skipped;
		// A skipped video leaves the level ended.
		game.VideoButtonClicked();
		Assert.True(GameplayScript.isGameComplete);
		Advertisement.viewerResult = ShowResult.Finished;
		// Only a finished video restarts play: time runs, the first game button is back, and the
		// clock restarts from 120, reading 1 : 59 after one second.
		game.VideoButtonClicked();
		Assert.Equal(1, Time.timeScale);
		Assert.True(GameplayScript.isGameStarted);
		Assert.False(GameplayScript.isGameComplete);
		Assert.True(game.GameButtons[0].activeSelf);
		Host.Frame(1f);
		Assert.False(GameplayScript.isGameComplete);
		Assert.Equal("1 : 59", game.TimeText.text);
		GameplayScript.isTime = false;
	}

	[Fact]
	public void EndScreensRestartGoHomeOrGoOn()
	{
		// Switches the end dialog of the current level on and runs a frame so that its script
		// starts before a button is pressed.
		GameObject Dialog(bool complete)
		{
			GameplayScript game = Find<GameplayScript>();
			GameObject dialog = complete ? game.GameCompleteDialog : game.GameFailDialog;
			dialog.SetActive(true);
			Host.Frame(0.02f);
			return dialog;
		}
		Load("GamePlay");
		// The level name is switched to stunt2, so Restart is seen to reload whichever level is
		// current and to restore normal time.
		Application.LoadLevel("stunt2");
		Dialog(false).GetComponent<GameFailScript>().RestartButtonClicked();
		Assert.Equal("stunt2", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		// Music is looked up before Home so that its destruction can be checked; Unity's bool
		// conversion of a destroyed object is false.
		GameObject music = GameObject.Find("Music");
		BGScript.BGG = false;
		Dialog(false).GetComponent<GameFailScript>().HomeButtonClicked();
		Assert.False(music);
		Assert.True(BGScript.BGG);
		Assert.Equal("Main Bus Selection", Application.loadedLevelName);

		// From stunt1, Next loads GamePlay; the complete dialog's Home shows a ready Unity ad,
		// destroys Music and returns to the menu.
		Load("stunt1");
		Dialog(true).GetComponent<GameCompleteScript>().NextButtonClicked();
		Assert.Equal("GamePlay", Application.loadedLevelName);
		music = GameObject.Find("Music");
		Advertisement.Initialize("test", true);
		Dialog(true).GetComponent<GameCompleteScript>().HomeButtonClicked();
		Assert.Equal(1, Advertisement.shown);
		Assert.False(music);
		Assert.Equal("Main Bus Selection", Application.loadedLevelName);
	}

	[Fact]
	public void ChallengeZonesOfferTheirLevelAndTheModeButtonLoadsIt()
	{
		// Reloads GamePlay and adds a challenge zone tagged with the level it offers, plus its
		// panel and two texts, then runs a frame so that it starts.
		ChallengeStartScript Zone(string tag)
		{
			Load("GamePlay");
			ChallengeStartScript zone = Scenes.Add<ChallengeStartScript>("Challenge");
			zone.tag = tag;
			zone.ChallengeParkourPanel = Scenes.Obj("ChallengePanel");
			zone.chlngtext = Scenes.Add<Text>("ChallengeName");
			zone.chlngxptext = Scenes.Add<Text>("ChallengeReward");
			Host.Frame(0.02f);
			return zone;
		}
		Collider car = Scenes.Add<Collider>("Car");
		car.tag = "sitcar";
		ChallengeStartScript zone = Zone("parkour3");
		Assert.False(zone.ChallengeParkourPanel.activeSelf);
		// Tag parkour3 shows as PARKOUR 3 with a 3000 reward; leaving the zone hides the panel
		// again.
		Enter(zone, car);
		Assert.True(zone.ChallengeParkourPanel.activeSelf);
		Assert.Equal("PARKOUR 3", zone.chlngtext.text);
		Assert.Equal("3000", zone.chlngxptext.text);
		zone.gameObject.SendMessage("OnTriggerExit", car);
		Assert.False(zone.ChallengeParkourPanel.activeSelf);
		// modebtnclick loads the level named by the last zone entered and sets isTime by its kind:
		// parkour3 clears a stale true, while time2 loads Time2 and sets it.
		GameplayScript.isTime = true;
		Find<GameplayScript>().modebtnclick();
		Assert.Equal("parkour3", Application.loadedLevelName);
		Assert.False(GameplayScript.isTime);

		Enter(Zone("time2"), car);
		Find<GameplayScript>().modebtnclick();
		Assert.Equal("Time2", Application.loadedLevelName);
		Assert.True(GameplayScript.isTime);

		// A zone that is never entered, together with modeno 0, sends the button to GamePlay with
		// isTime off.
		Zone("stunt1");
		ChallengeStartScript.modeno = 0;
		Find<GameplayScript>().modebtnclick();
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.False(GameplayScript.isTime);
	}
}
