/*
 * Eases this object's position and rotation toward currentMount each frame, covering speedFactor
 * (0.1 means 10%) of the remaining gap; setMount switches the target.
 */
using UnityEngine;

public class MenuCamControl : MonoBehaviour {

	public Transform currentMount;
	public float speedFactor = 0.1f;
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.Lerp(transform.position, currentMount.position, speedFactor);
		transform.rotation = Quaternion.Slerp(transform.rotation, currentMount.rotation, speedFactor);
		
	}
	
	public void setMount(Transform newMount){
		currentMount = newMount;
	}
}
