/*
 * Shows only the first child of CheckPointParent. On touching a checkpoint-tagged object, that
 * child is hidden and detached, so the next child becomes index 0 and is shown.
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour {

	private GameObject CheckPointParent;

	void Start () 
	{
		CheckPointParent = GameObject.Find("CheckPointParent");
		CheckPointParent.transform.GetChild(0).gameObject.SetActive(true);
	}

	private void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag=="checkpoint")
		{
			CheckPointParent.transform.GetChild(0).gameObject.SetActive(false);
			CheckPointParent.transform.GetChild(0).parent = null;
		}
		if(CheckPointParent.transform.childCount!=0)
		{
			CheckPointParent.transform.GetChild(0).gameObject.SetActive(true);
		}
	}
}
