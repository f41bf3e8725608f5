using UnityEngine;

/// <summary>
/// Trigger where a walking passenger arrives: counts the arrival for the parking spots and stops
/// the passenger's walk.
/// </summary>
public class PassengerEndPosition : MonoBehaviour {

	/// <summary>
	/// Set by ParkingPositionScript's door buttons: true for the "walk" group, false for "walk2".
	/// </summary>
	public static bool passngr;

	void OnTriggerEnter(Collider other)
	{
		if(other.tag.Equals("Passenger"))
		{
			ParkingPositionScript.PassengerCount++;
			FinalPositionScript.PassengerCount++;
			other.GetComponent<Animator>().SetBool(passngr ? "walk" : "walk2", false);
		}
	}
}
