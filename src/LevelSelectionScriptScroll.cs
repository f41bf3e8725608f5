using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScriptScroll : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Time.timeScale=1;
	}
	
	/// <summary>
	/// Levels the button clicked.called after any level button is clicked
	/// </summary>
	/// <param name="level">Level.</param>
	public void LevelButtonClicked(int level)
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("CurrentLevel",level+1);
		GameObject.Find("Loading").GetComponent<Image>().enabled=true;
		Application.LoadLevel("Environment Selection");
	}
	void Update()
	{
	}
	/// <summary>
	/// call when back button clicked
	/// </summary>
	public void BackButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.LoadLevel("MainMenu");
	}
}
