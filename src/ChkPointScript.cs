/*
 * On sitcar entry, saves this checkpoint's position and local rotation to RsetScript's statics,
 * hides itself and shows nextChkpoimnt.
 */
using UnityEngine;

public class ChkPointScript : MonoBehaviour 
{
	public GameObject nextChkpoimnt;

	private void OnTriggerEnter (Collider other)
	{
		

		if(other.gameObject.tag=="sitcar")  
		{
				RsetScript.chkPointP = transform.position;
				RsetScript.chkPointR = transform.localRotation;
					this.gameObject.SetActive(false);
	
				nextChkpoimnt.SetActive(true);
			Debug.Log(transform.position);
			
			}
	}

}
