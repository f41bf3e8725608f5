/*
 * Fail-screen buttons. Restart reloads the current scene by index. Home destroys the music objects
 * found in Awake and loads the bus selection scene. Both first set timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameFailScript : MonoBehaviour {
	GameObject music, music1;


	// Use this for initialization
	void Awake () {

		music = GameObject.FindGameObjectWithTag("Music");
		music1 = GameObject.FindGameObjectWithTag("Music1");
	}

	public void RestartButtonClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void HomeButtonClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Destroy(music);
		Destroy(music1);
		Time.timeScale = 1;
		BGScript.BGG = true;
		Application.LoadLevel ("Main Bus Selection");
	}
	


}
