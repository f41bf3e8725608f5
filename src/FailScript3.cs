/*
 * On first Player contact, sets the shared fail flag so this runs once, disables the vehicle
 * camera and reports failure.
 */
using UnityEngine;

public class FailScript3 : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{   
		if(other.GetComponent<Collider>().tag.Equals("Player") && !ColliderForGameOver.fail)
		{
			ColliderForGameOver.fail=true;
			GameObject.Find("Main Camera").GetComponent<EVP.VehicleCameraController>().enabled = false;
			FindObjectOfType<GameplayScript>().GameFailforAdsCalling();
		}
	}
}
