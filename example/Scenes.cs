/*
 * Host calls Build on every level load, after the old scene is destroyed. It adds the click sound,
 * the loading image and the ads object, then the main menu or a gameplay level, chosen by scene
 * name. Obj and Add create objects, Wire sets fields through reflection, and all other references
 * are plain assignments. Names matter, since the scripts and the start look objects up with
 * GameObject.Find, which sees only active objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects each scene holds, built in code and wired as the Inspector would: no scene file
/// exists. Application.LoadLevel has Build make the scene it loads.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The new object starts at the world origin, and the parent setter keeps the world pose, so a
	/// child made here stays at the origin whatever its parent's position.
	/// </summary>
	public static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		// An inactive object is skipped by Find and FindObjectOfType and gets no Awake until it is
		// switched on.
		o.SetActive(active);
		return o;
	}

	public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>Sets a public field by name, as the Inspector does.</summary>
	static void Wire(object script, string field, object value)
	{
		// GetField(string) finds only public fields, so a misspelt or non-public name gives null
		// and SetValue then throws a NullReferenceException.
		script.GetType().GetField(field).SetValue(script, value);
	}

	static GameObject Animated(string name, Transform parent = null, bool active = true)
	{
		// The dialogs get an Animator so scripts can fetch one from the dialog object.
		return Add<Animator>(name, parent, active).gameObject;
	}

	/// <summary>
	/// Every scene holds the click sound, the loading image and the ads; the selection scenes
	/// hold no more here, every other scene is a level.
	/// </summary>
	public static void Build(string scene)
	{
		Add<AudioSource>("buttonclick");
		Add<Image>("Loading").enabled = false;
		Add<GoogleMobileAdsDemoScript>("Ads");
		// "MainMenu", "BusSelection" and "Environment Selection" get only the three shared
		// objects; any other name except "Main Bus Selection" builds a level.
		if (scene == "Main Bus Selection")
			MainMenu();
		else if (scene != "MainMenu" && scene != "BusSelection" && scene != "Environment Selection")
			GamePlay();
	}

	/// <summary>The main menu with its slideshow, tap overlay and garage (BusSelection, off).</summary>
	static void MainMenu()
	{
		MainMenuScriptNew menu = Add<MainMenuScriptNew>("MainMenuScript");
		menu.MainMenu = Obj("MainMenu");
		Transform m = menu.MainMenu.transform;
		menu.MainMenuButtons = Obj("MainMenuButtons", m);
		menu.RateUsDialog = Animated("RateUsDialog", m, false);
		menu.Objanim = menu.RateUsDialog.GetComponent<Animator>();
		menu.ExitDialog = Animated("ExitDialog", m, false);
		menu.Exitanim = menu.ExitDialog.GetComponent<Animator>();
		menu.ModeSelection = Obj("ModeSelection", m, false);
		menu.SettingMode = Obj("SettingMode", m, false);
		menu.panellMain = Obj("panellMain", menu.SettingMode.transform);
		menu.panellMode = Obj("panellMode", menu.SettingMode.transform, false);
		// The garage root has no parent and starts off, so it stays hidden from lookups until
		// something activates it.
		menu.BusSelection = Obj("BusSelection", null, false);

		MainMenuAnimationScript slides = Add<MainMenuAnimationScript>("Background");
		// The fields are named img1 to img4, so they are set by name through Wire; each slide
		// starts inactive.
		for (int i = 1; i <= 4; i++)
			Wire(slides, "img" + i, Obj("img" + i, slides.transform, false));

		BGScript overlay = Add<BGScript>("Overlay");
		overlay.Bg = Add<Image>("BG", overlay.transform);
		overlay.BG = overlay.Bg.gameObject;
		overlay.btn = Obj("TapButton", overlay.transform);
		overlay.sound0 = Obj("sound0", overlay.transform);
		overlay.sound1 = Obj("sound1", overlay.transform, false);

		BusSelectionScriptNew garage = menu.BusSelection.AddComponent<BusSelectionScriptNew>();
		Transform g = garage.transform;
		garage.MainMenuG = menu.MainMenu;
		garage.BusSelectiong = menu.BusSelection;
		garage.cashText = Add<Text>("Cash", g);
		garage.mainMenu = Obj("GarageButtons", g);
		garage.BuyButton = Obj("Buy", g);
		garage.Locked = Obj("locked", g);
		garage.unlockAll = Obj("UnlockAll", g);
		garage.BusPriceText = Add<Text>("BusPrice", g);
		garage.BuyDialog = Animated("BuyDialog", g, false);
		garage.NotEnoughCashDialog = Animated("NotEnoughCashDialog", g, false);
		garage.Exitanim = new[] { garage.BuyDialog };
		garage.Cashanim = new[] { garage.NotEnoughCashDialog };
		garage.leftButton = Obj("Left", g);
		garage.rightButton = Obj("Right", g);
		garage.VideoButton = Obj("Video", g);
		garage.position = Obj("Showcase").transform;
		garage.position.position = new Vector3(0, 0, 8);
		// Enumerable.Range(2, 9) yields 2 through 10, giving nine prices from 2000 to 10000 in
		// steps of 1000.
		garage.busPrices = Enumerable.Range(2, 9).Select(n => n * 1000).ToArray();
		for (int i = 1; i <= 10; i++)
		{
			GameObject bus = Obj("Bus" + i);
			// Bus i is placed at x = 10 × i, so Bus2 starts at (20, 0, 0) and any move to the
			// showcase at (0, 0, 8) shows in its position.
			bus.transform.position = new Vector3(10 * i, 0, 0);
			Wire(garage, "Bus" + i, bus);
		}
	}

	/// <summary>
	/// A level: the level flow with its twelve game buttons (0 left, 1 right, 2 steering, 4 down,
	/// 11 tilt), the objective, the bus with its "Player" collider, a pickup spot with its
	/// passengers, the drop-off spot of bus 1 (off until pickup) and a complete zone.
	/// </summary>
	static void GamePlay()
	{
		Add<AudioSource>("LevelCompleteSound");
		Add<AudioSource>("LevelFailSound");
		Add<Image>("failImg").enabled = false;
		Add<Image>("completeImg").enabled = false;
		for (int i = 1; i <= 5; i++)
			Add<Image>(i + "s");
		Obj("Music").tag = "Music";
		// The main camera carries the vehicle camera controller and the "MainCamera" tag but no
		// Camera component, so Camera.main finds none in a level.
		GameObject mainCamera = Add<EVP.VehicleCameraController>("Main Camera").gameObject;
		mainCamera.tag = "MainCamera";
		GameObject parkingCamera = Obj("ParkingCamera", null, false);

		GameplayScript game = Add<GameplayScript>("GameManager");
		// Each button's index matches the number in its name, so "GameButton11" is the tilt
		// control and "GameButton4" is the down control.
		game.GameButtons = Enumerable.Range(0, 12).Select(i => Obj("GameButton" + i)).ToArray();
		game.GameFailDialog = Animated("GameFailDialog", null, false);
		game.GameFailDialog.AddComponent<GameFailScript>();
		game.failanim = new[] { game.GameFailDialog };
		game.GameCompleteDialog = Animated("GameCompleteDialog", null, false);
		game.GameCompleteDialog.AddComponent<GameCompleteScript>();
		game.companim = new[] { game.GameCompleteDialog };
		game.TimeText = Add<Text>("Time");
		game.LevelTime = 120;
		game.ssound = Obj("sound");
		game.plzwait = Obj("PleaseWait", null, false);

		ObjectiveDialogScript objective = Add<ObjectiveDialogScript>("Objective");
		objective.ObjectiveDialog = Animated("ObjectiveDialog", null, false);
		objective.Objanim = new[] { objective.ObjectiveDialog };
		// The objective dialog shares these objects with GameButtons, so switching one reference
		// switches the same button seen through the other.
		objective.LeftButton = game.GameButtons[0];
		objective.RightButton = game.GameButtons[1];
		objective.Steering = game.GameButtons[2];
		objective.down = game.GameButtons[4];
		objective.tilt = game.GameButtons[11];
		objective.skipButton = Obj("Skip", null, false);

		GameObject bus = Obj("Bus");
		bus.transform.position = new Vector3(0, 1, -30);
		bus.AddComponent<Rigidbody>();
		// The collider is parented after creation, so its world position stays at the origin, not
		// at the bus's (0, 1, -30).
		Add<Collider>("Player", bus.transform).tag = "Player";
		GameObject[] doors = { Animated("Door", bus.transform) };
		GameObject plusPoint = Obj("PlusPoint", null, false);
		// The points text sits under PlusPoint, which is off, so the text is inactive in the
		// hierarchy until PlusPoint is shown; the XP text is a root object.
		Text pointsText = Add<Text>("PlusPointText", plusPoint.transform), xpText = Add<Text>("XP");
		Add<Collider>("PassengerEnd").gameObject.AddComponent<PassengerEndPosition>();

		ParkingPositionScript pickup = Add<ParkingPositionScript>("ParkingPosition");
		pickup.transform.position = new Vector3(0, 0, 10);
		// The drop-off spot starts inactive, so GameObject.Find("Bus1FinalPosition") returns null
		// until something activates it.
		FinalPositionScript dropOff = Add<FinalPositionScript>("Bus1FinalPosition", null, false);
		dropOff.transform.position = new Vector3(0, 0, 60);
		// The pickup and drop-off are different script types with the same field names, so the
		// shared fields go through Wire; a field missing on either type makes Wire throw.
		foreach (MonoBehaviour spot in new MonoBehaviour[] { pickup, dropOff })
		{
			Obj("Marker", spot.transform);
			Image fill = Add<Image>(spot.name + "Fill", null, false);
			// The fill image starts off and empty; the UI stub clamps fillAmount to the range 0 to
			// 1.
			fill.fillAmount = 0;
			Wire(spot, "parkingImage", fill);
			Wire(spot, "MainCamera", mainCamera);
			Wire(spot, "ParkingCamera", parkingCamera);
			Wire(spot, "Buses", new[] { bus });
			Wire(spot, "busanim", doors);
			Wire(spot, "PlusPoint", plusPoint);
			Wire(spot, "pluspointText", pointsText);
			Wire(spot, "xpText", xpText);
		}
		// Only the three-passenger group is assigned to Characters; the six-passenger Characters1
		// group is created under the same spot.
		pickup.Characters = Passengers("Characters", pickup.transform, 3, true);
		Passengers("Characters1", pickup.transform, 6, true);
		pickup.OpenGateButton = Obj("OpenGate", null, false);
		pickup.bus1FinalPosition = dropOff.gameObject;
		// These fields are named bus2FinalPosition to bus5FinalPosition, each given an inactive
		// placeholder object.
		for (int i = 2; i <= 5; i++)
			Wire(pickup, "bus" + i + "FinalPosition", Obj("Bus" + i + "FinalPosition", null, false));
		dropOff.Characters = Passengers("Characters", dropOff.transform, 6, false);
		dropOff.warehouse = Obj("Warehouse", null, false);
		// Sitting1 and Sitting2 hang under the bus with Seat0 to Seat2 each.
		for (int i = 1; i <= 2; i++)
		{
			Transform sitting = Obj("Sitting" + i, bus.transform).transform;
			for (int seat = 0; seat < 3; seat++)
				Obj("Seat" + seat, sitting);
		}

		// The complete zone is reached in the same way as the other triggers, through SendMessage.
		Add<Collider>("CompleteZone").gameObject.AddComponent<CompleteScript2>();
	}

	/// <summary>A group of walking passengers: a path walker (off), an animator and a "Passenger" collider each.</summary>
	static GameObject Passengers(string name, Transform parent, int count, bool active)
	{
		GameObject group = Obj(name, parent, active);
		for (int i = 0; i < count; i++)
		{
			GameObject p = Obj("Passenger" + i, group.transform);
			// Each path walker starts disabled; the start reads its enabled flag to see whether
			// the passengers are walking.
			p.AddComponent<SWS.splineMove>().enabled = false;
			p.AddComponent<Animator>();
			// The "Passenger" tag is what PassengerEndPosition checks before counting an arrival.
			p.AddComponent<Collider>().tag = "Passenger";
		}
		return group;
	}
}
