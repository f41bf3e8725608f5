/*
 * Drives one scripted run of the game with no player. Host.Reset clears the shared statics,
 * Scenes.Build becomes the scene builder, and each Application.LoadLevel destroys the scene and
 * rebuilds the named one. The run mixes three kinds of step: calling the scripts' button methods
 * directly, sending OnTriggerEnter by SendMessage where a collision would happen, and Host.Frame
 * calls that run Awake, Start, Update and any Invoke that has fallen due. After each step it reads
 * objects, PlayerPrefs and statics back and prints them through Say.
 */
using UnityEngine;
using UnityEngine.UI;

// The start: plays the host's part for one pass of the game (main menu, garage, a level with a
// passenger pickup, level complete) and prints what the scripts did, read from the scene.
Host.Reset();
// Must come after Host.Reset, which sets SceneBuilder back to null; without a builder, LoadLevel
// would leave the scene empty.
Host.SceneBuilder = Scenes.Build;
Application.LoadLevel("Main Bus Selection");
// The first frame runs Awake and Start of the new scene's scripts before anything is read.
Host.Frame(0.02f);
MainMenuScriptNew menu = Object.FindObjectOfType<MainMenuScriptNew>();
Say("Main menu shown: " + menu.MainMenu.activeSelf + ", garage shown: " + menu.BusSelection.activeSelf + ", ads ready: " + UnityEngine.Advertisements.Advertisement.IsReady());
menu.PlayButtonClicked();
Say("Play: mode selection shown: " + menu.ModeSelection.activeSelf);
menu.CarrierModeClicked();
Say("Carrier mode: SelectedMode " + PlayerPrefs.GetInt("SelectedMode") + ", mode panel shown: " + menu.panellMode.activeSelf);
// FindObjectOfType sees only objects active in the hierarchy, so the garage is switched on and
// given a frame for its Awake and Start before it is looked up.
menu.BusSelection.SetActive(true);
Host.Frame(0.02f);
BusSelectionScriptNew garage = Object.FindObjectOfType<BusSelectionScriptNew>();
Say("Garage open: Bus1 shown: " + garage.Bus1.activeSelf + ", left arrow shown: " + garage.leftButton.activeSelf);
garage.rightButtonClicked();
Say("Arrow right: Bus2 shown at " + garage.Bus2.transform.position + ", locked: " + garage.Locked.activeSelf + ", price " + garage.BusPriceText.text);
garage.LeftButtonClicked();
Say("Arrow left: Bus1 shown: " + garage.Bus1.activeSelf + ", locked: " + garage.Locked.activeSelf);
garage.SelectButtonClicked();
Say("Select: SelectedBus " + PlayerPrefs.GetInt("SelectedBus") + ", loading shown: " + GameObject.Find("Loading").GetComponent<Image>().enabled);
// Invoke delays run on scaled time, so these half-second frames let scheduled calls fall due.
Host.Frame(0.5f);
Say("Interstitials shown: " + GoogleMobileAdsDemoScript.interstitialsShown);
Host.Frame(0.5f);
Say("Level loaded: " + Application.loadedLevelName);

Host.Frame(0.02f);
Say("Objective shown: " + GameObject.Find("ObjectiveDialog").activeSelf + ", time scale " + Time.timeScale);
Object.FindObjectOfType<ObjectiveDialogScript>().OkButtonClicked();
Say("OK: level started: " + GameplayScript.isGameStarted + ", tilt control shown: " + GameObject.Find("GameButton11").activeSelf);
ParkingPositionScript pickup = Object.FindObjectOfType<ParkingPositionScript>();
GameObject bus = GameObject.Find("Bus");
Collider player = GameObject.Find("Player").GetComponent<Collider>();
// No physics runs here, so reaching a trigger is staged by calling OnTriggerEnter through
// SendMessage with the bus's Player collider.
pickup.gameObject.SendMessage("OnTriggerEnter", player);
for (int i = 0; i < 3; i++)
	Host.Frame(0.5f);
Say("Parked: bus at " + bus.transform.position + ", frozen: " + bus.GetComponent<Rigidbody>().isKinematic + ", gate button shown: " + pickup.OpenGateButton.activeSelf);
pickup.DoorOpenButtonClicked();
Say("Gate open: passengers walking: " + pickup.Characters.transform.GetChild(0).GetComponent<SWS.splineMove>().enabled);
GameObject end = GameObject.Find("PassengerEnd");
// The pickup's Characters group holds exactly three passengers, so children 0 to 2 are all of
// them.
for (int i = 0; i < 3; i++)
	end.SendMessage("OnTriggerEnter", pickup.Characters.transform.GetChild(i).GetComponent<Collider>());
Host.Frame(0.02f);
Say("Three passengers in: " + ParkingPositionScript.PassengerCount);
Host.Frame(3f);
Say("Drive on: frozen: " + bus.GetComponent<Rigidbody>().isKinematic + ", " + pickup.pluspointText.text + ", points " + pickup.xpText.text + ", final position shown: " + (GameObject.Find("Bus1FinalPosition") != null));
GameObject.Find("CompleteZone").SendMessage("OnTriggerEnter", player);
Host.Frame(1f);
Host.Frame(1f);
Say("Level complete: dialog shown: " + (GameObject.Find("GameCompleteDialog") != null) + ", cash " + PlayerPrefs.GetInt("UserCash") + ", levels unlocked " + PlayerPrefs.GetInt("totalLevels"));

static void Say(string line)
{
	// The "> " prefix sets these lines apart from Debug.Log output, which goes to the same console
	// unmarked.
	System.Console.WriteLine("> " + line);
}
