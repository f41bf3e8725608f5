using UnityEngine;

public class CompleteScript2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider>().tag.Equals("Player")) {

			FindObjectOfType<GameplayScript>().GameCompleteforAdsCalling();
			GameObject.Find("Main Camera").GetComponent<EVP.VehicleCameraController>().enabled = false;
			// The Player collider sits on a child, so its parent's Rigidbody is frozen to stop the
			// vehicle.
			other.gameObject.transform.parent.GetComponent<Rigidbody>().isKinematic =true;
		}
	}
}
