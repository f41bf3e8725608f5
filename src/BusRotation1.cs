using UnityEngine;

public class BusRotation1 : MonoBehaviour {

    /// <summary>
    /// Degrees per second about local Y; 500 gives about 1.4 turns a second.
    /// </summary>
    public int speed = 500;

    // Use this for initialization
    void Start () {
 
    }
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(Vector3.up * Time.deltaTime * speed);
	}
}
