/*
 * On Player contact, pauses the game by setting timeScale to 0 and shows dia.
 */
using UnityEngine;

public class GameFailedScript2 : MonoBehaviour {


	public GameObject dia;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider>().tag.Equals("Player")) {
					Time.timeScale =0;
					dia.SetActive(true);
					
				}
	}
}
