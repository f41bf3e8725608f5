using UnityEngine;



public class BusRotation : MonoBehaviour {
	public int speed = 500;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		// This is scaled by deltaTime, so speed is in degrees per second about the local X axis.
		transform.Rotate(Vector3.right * Time.deltaTime* speed);
	}
}
