/*
 * Checks the bus stops: parking in a pickup spot, boarding passengers through either gate, the
 * drop-off spot and the checkpoint chain. A spot fills its parking image while the player stays
 * inside and parks after about a second; parking freezes the bus, swaps cameras and waits for
 * passengers. Each passenger arrives when its collider enters PassengerEnd. After the last arrival
 * the bus is released, 100 is added to crash and the spot removes itself.
 */
using UnityEngine;
using Xunit;
using static Game;

public class ParkingTests
{
	static Rigidbody Bus => GameObject.Find("Bus").GetComponent<Rigidbody>();

	/// <summary>
	/// Sends the listed child passengers' colliders into PassengerEnd, as if each had walked there.
	/// </summary>
	static void Arrive(GameObject passengers, params int[] children)
	{
		foreach (int i in children)
			Enter(GameObject.Find("PassengerEnd").transform, passengers.transform.GetChild(i).GetComponent<Collider>());
	}

	/// <summary>Drives into the spot and holds for a second, then one more frame.</summary>
	static void Park(Component spot)
	{
		Enter(spot, Player);
		Host.Frame(0.5f);
		Host.Frame(0.5f);
		Host.Frame(0.02f);
	}

	[Fact]
	public void PickupParksOpensTheGateBoardsThreeAndDrivesOn()
	{
		// SelectedBus 2 makes the spot enable the bus-2 drop-off afterwards instead of bus 1's.
		Level(setup: () => PlayerPrefs.SetInt("SelectedBus", 2));
		ParkingPositionScript spot = Find<ParkingPositionScript>();
		Park(spot);
		Assert.True(Bus.isKinematic);
		// Parking snaps the bus to the spot's position (0, 1, 10), swaps to the parking camera,
		// shows the gate button and hides the spot's first child.
		Assert.Equal(new Vector3(0, 1, 10), Bus.transform.position);
		Assert.True(spot.ParkingCamera.activeSelf && spot.OpenGateButton.activeSelf);
		Assert.False(spot.MainCamera.activeSelf || spot.transform.GetChild(0).gameObject.activeSelf);

		spot.DoorOpenButtonClicked();
		Assert.True(PassengerEndPosition.passngr);
		Assert.False(spot.OpenGateButton.activeSelf);
		Transform walker = spot.Characters.transform.GetChild(2);
		Assert.True(walker.GetComponent<SWS.splineMove>().enabled && walker.GetComponent<Animator>().GetBool("walk"));
		// Two of three arrivals keep the door open; the third stops its walk animation, and the
		// door closes on the next frame.
		Arrive(spot.Characters, 0, 1);
		Host.Frame(0.02f);
		Assert.False(spot.busanim[0].GetComponent<Animator>().GetBool("close"));
		Arrive(spot.Characters, 2);
		Assert.False(walker.GetComponent<Animator>().GetBool("walk"));
		Host.Frame(0.02f);
		Assert.True(spot.busanim[0].GetComponent<Animator>().GetBool("close"));
		// The bus stays frozen 2.9 s after the door closes and is released by 3.0 s, with 100
		// added to crash and the score text shown.
		Host.Frame(2.9f);
		Assert.True(Bus.isKinematic);
		Host.Frame(0.1f);
		Assert.False(Bus.isKinematic);
		Assert.True(spot.MainCamera.activeSelf && spot.PlusPoint.activeSelf);
		Assert.Equal(100, PlayerPrefs.GetInt("crash"));
		Assert.Equal("You Done Nice Job  100", spot.pluspointText.text);
		Assert.True(spot.bus2FinalPosition.activeSelf);
		Assert.False(spot.bus1FinalPosition.activeSelf);
		// Three seconds later the spot has destroyed itself along with the PlusPoint banner;
		// Unity's bool on a destroyed object is false.
		Host.Frame(3f);
		Assert.False(spot);
		Assert.False(GameObject.Find("PlusPoint"));
	}

	[Fact]
	public void LeavingEarlyResetsTheFillAndTheOtherGateBoardsTheSecondGroup()
	{
		Level();
		ParkingPositionScript spot = Find<ParkingPositionScript>();
		// Leaving after 0.5 s clears the fill and hides the image; on re-entry 0.9 s is still too
		// short to park, so the timer restarted from zero.
		Enter(spot, Player);
		Host.Frame(0.5f);
		spot.gameObject.SendMessage("OnTriggerExit", Player);
		Assert.Equal(0, spot.parkingImage.fillAmount);
		Assert.False(spot.parkingImage.gameObject.activeSelf);
		Enter(spot, Player);
		Host.Frame(0.5f);
		Host.Frame(0.4f);
		Assert.False(Bus.isKinematic);
		Park(spot);
		Assert.True(Bus.isKinematic);

		// The second gate uses the Characters1 group, leaves passngr false and drives walk2; its
		// three arrivals (children 3, 4 and 5) set PassengerCount to 3.
		spot.DoorOpenButtonClicked2();
		Assert.False(PassengerEndPosition.passngr);
		GameObject group = spot.transform.Find("Characters1").gameObject;
		Transform walker = group.transform.GetChild(3);
		Assert.True(walker.GetComponent<SWS.splineMove>().enabled && walker.GetComponent<Animator>().GetBool("walk2"));
		Arrive(group, 3, 4, 5);
		Assert.False(walker.GetComponent<Animator>().GetBool("walk2"));
		Assert.Equal(3, ParkingPositionScript.PassengerCount);
	}

	[Fact]
	public void DropOffOpensTheDoorsLetsTwoOffAndShowsTheWarehouse()
	{
		// With SelectedBus unset, the bus-1 drop-off is used; crash starts at 100, so the extra
		// 100 shows up as 200.
		Level(setup: () => PlayerPrefs.SetInt("crash", 100));
		FinalPositionScript spot = Find<ParkingPositionScript>().bus1FinalPosition.GetComponent<FinalPositionScript>();
		// The drop-off starts inactive and is switched on and run for one frame before the player
		// enters.
		spot.gameObject.SetActive(true);
		Host.Frame(0.02f);
		Enter(spot, Player);
		Host.Frame(0.5f);
		spot.gameObject.SendMessage("OnTriggerExit", Player);
		Assert.Equal(0, spot.parkingImage.fillAmount);
		Enter(spot, Player);
		Host.Frame(0.5f);
		Host.Frame(0.4f);
		Assert.False(Bus.isKinematic);
		Park(spot);
		Assert.True(Bus.isKinematic && spot.ParkingCamera.activeSelf);
		// Parking here opens the doors; 1.5 s later the leaving passengers appear, child 5 starts
		// walking and the seat in Sitting1 is emptied.
		Assert.True(spot.busanim[0].GetComponent<Animator>().GetBool("open"));

		Host.Frame(1.5f);
		Assert.True(spot.Characters.activeSelf);
		Assert.True(spot.Characters.transform.GetChild(5).GetComponent<SWS.splineMove>().enabled);
		Assert.False(GameObject.Find("Sitting1").transform.GetChild(2).gameObject.activeSelf);
		// Two arrivals are enough here to release the bus, pay 100 and show the warehouse; after 3
		// s the cameras swap back and the spot is gone.
		Arrive(spot.Characters, 0, 1);
		Host.Frame(0.02f);
		Assert.False(Bus.isKinematic);
		Assert.Equal(200, PlayerPrefs.GetInt("crash"));
		Assert.True(spot.warehouse.activeSelf && spot.ParkingCamera.activeSelf);
		Host.Frame(3f);
		Assert.False(spot.ParkingCamera.activeSelf);
		Assert.True(spot.MainCamera.activeSelf);
		Assert.False(spot);
	}

	[Fact]
	public void ACheckpointStoresTheRespawnPoseAndHandsOnToTheNext()
	{
		Host.Reset();
		// The checkpoints hang under one parent, 50 units apart (z 50 and 100); the last one hands
		// on to an inactive Finish object.
		Transform parent = Scenes.Obj("CheckPointParent").transform;
		ChkPointScript[] points = new ChkPointScript[2];
		for (int i = 0; i < 2; i++)
		{
			points[i] = Scenes.Add<ChkPointScript>("CheckPoint" + i, parent, false);
			points[i].transform.position = new Vector3(0, 0, 50 * i + 50);
			points[i].gameObject.AddComponent<Collider>().tag = "checkpoint";
		}
		points[0].nextChkpoimnt = points[1].gameObject;
		points[1].nextChkpoimnt = Scenes.Obj("Finish", null, false);
		CheckPoints car = Scenes.Add<CheckPoints>("Car");
		Collider body = car.gameObject.AddComponent<Collider>();
		body.tag = "sitcar";
		// After one frame the first checkpoint is active.
		Host.Frame(0.02f);
		Assert.True(points[0].gameObject.activeSelf);

		for (int i = 0; i < 2; i++)
		{
			// Each pass is two events: the checkpoint sees the car's sitcar body, and the car's
			// CheckPoints sees the checkpoint collider. After that, RsetScript.chkPointP equals
			// the checkpoint's position and the checkpoint has left the parent.
			Enter(points[i], body);
			Enter(car, points[i].GetComponent<Collider>());
			Assert.Equal(points[i].transform.position, RsetScript.chkPointP);
			Assert.Null(points[i].transform.parent);
		}
		// Passing the last checkpoint activates Finish and leaves the parent empty.
		Assert.True(points[1].nextChkpoimnt.activeSelf);
		Assert.Equal(0, parent.childCount);
	}
}
