/*
 * Complete-screen buttons. Next reloads GamePlay. Home shows an ad if one is ready, destroys the
 * music objects and sets BGScript.BGG before loading the bus selection scene. Both restore
 * timeScale, since it carries across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameCompleteScript : MonoBehaviour {

	public GameObject[] stars;
	GameObject music, music1;
	float star1 = 100, star2 = 70, star3 = 50;
	void Start () {

		music = GameObject.FindGameObjectWithTag("Music");
		music1 = GameObject.FindGameObjectWithTag("Music1");
	}


	public void NextButtonClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		Application.LoadLevel ("GamePlay");
	}
	
	public void HomeButtonClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		if(Advertisement.IsReady())
		{Advertisement.Show();}
		Destroy(music);
		Destroy(music1);
		Time.timeScale = 1;
		BGScript.BGG = true;
		Application.LoadLevel ("Main Bus Selection");
	}
}
