/*
 * Builds small scenes through Host and Scenes, advances frames, and checks the transforms the
 * showcase rotation and mouse-placement scripts produce.
 */
using UnityEngine;
using UnityStandardAssets.SceneUtils;
using Xunit;

public class ShowcaseTests
{
	/// <summary>
	/// Each component is compared to three decimal places, so float drift from accumulated rotation
	/// does not fail the test.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	[Fact]
	public void ShowcaseBusesTurnSpeedDegreesASecond()
	{
		Host.Reset();
		BusRotation aboutX = Scenes.Add<BusRotation>("Bus");
		BusRotation1 aboutY = Scenes.Add<BusRotation1>("Bus1");
		aboutX.speed = aboutY.speed = 45;
		// Two one-second frames at 45 give 90 degrees, turning up onto +z about X and right onto
		// -z about Y.
		Host.Frame(1f);
		Host.Frame(1f);
		Near(new Vector3(0, 0, 1), aboutX.transform.rotation * Vector3.up);
		Near(new Vector3(0, 0, -1), aboutY.transform.rotation * Vector3.right);
	}

	/// <summary>
	/// SetTarget stores the transform it receives, so the test can check what the placer handed
	/// over.
	/// </summary>
	class Follower : MonoBehaviour
	{
		public Transform target;
		void SetTarget(Transform t) { target = t; }
	}

	[Fact]
	public void AClickOnAColliderPlacesTheTargetAboveTheHitPoint()
	{
		Host.Reset();
		Camera cam = Scenes.Add<Camera>("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		Scenes.Add<Collider>("Wall").size = new Vector3(10, 10, 1);
		PlaceTargetWithMouse placer = Scenes.Add<PlaceTargetWithMouse>("Target");
		placer.setTargetOn = Scenes.Add<Follower>("Follower").gameObject;
		Host.Click(new Vector3(960, 540, 0));
		Host.Frame(0.02f);
		Near(new Vector3(0, 0, -2), placer.transform.position);
		Assert.Same(placer.transform, placer.setTargetOn.GetComponent<Follower>().target);

		// A second click at (0, 0) must leave the target where the first click put it.
		Host.Click(new Vector3(0, 0, 0));
		Host.Frame(0.02f);
		Near(new Vector3(0, 0, -2), placer.transform.position);
	}
}
