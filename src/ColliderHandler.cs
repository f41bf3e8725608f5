using UnityEngine;

public class ColliderHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter(Collider other){

		// A Player collider counts as a fail, which also routes through the ad-calling fail path.
		if (other.GetComponent<Collider>().tag.Equals("Player")) {
					FindObjectOfType<GameplayScript>().GameFailforAdsCalling();
				
		}
	}
}
