/*
 * Freezes the game at scene start behind an objective dialog. The OK button unfreezes it, shows
 * the gameplay buttons, starts the level timer through GameplayScript.isGameStarted and enables
 * the controls that match the saved scheme.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {
	
	// Use this for initialization
	public GameObject ObjectiveDialog;
	public GameObject[] Objanim;
	public GameObject Steering;
	public GameObject LeftButton;
	public GameObject RightButton;
	public GameObject skipButton;
	public GameObject tilt;
    public GameObject down;
	
	void Start () {
		//stop the game 
		FindObjectOfType<GameplayScript>().HideGameButtons();
		
		ShowObjectiveDialog();
		
		
	
	}
	
	public void ShowObjectiveDialog()
	{
		Time.timeScale=0f;
		ObjectiveDialog.SetActive(true);
		foreach(GameObject obj in Objanim)
			{
				obj.GetComponent<Animator>().SetBool("Show",true);
				obj.GetComponent<Animator>().SetBool("Close",false);
			}
	}
	public void HideObjectiveDialog()
	{
		ObjectiveDialog.SetActive(false);
	}
	
	public void OkButtonClicked()
	 {   
	 	 Time.timeScale=1;
	 	FindObjectOfType<GameplayScript>().ShowGameButtons();
		 GameplayScript.isGameStarted=true;
		 skipButton.SetActive(true);
		 // Read without a default, so an unset value is 0 and falls to the tilt branch, while
		 // ShowGameButtons treats an unset value as scheme 1.
		 int controls=PlayerPrefs.GetInt("Controls");
		 if(controls==1)
		{
			Steering.SetActive(false);
			LeftButton.SetActive(true);
			RightButton.SetActive(true);
             down.SetActive(true);
			this.tilt.SetActive(false);
		}
		else if(controls==2)
		{
			LeftButton.SetActive(false);
			RightButton.SetActive(false);
			Steering.SetActive(true);
			this.tilt.SetActive(false);
            down.SetActive(true);
        }
		else
		{
			Steering.SetActive(false);
			// Any scheme other than 1 or 2 also records tiltEnabled as 1.
			PlayerPrefs.SetInt("tiltEnabled", 1);
			LeftButton.SetActive(false);
			RightButton.SetActive(false);
            down.SetActive(false);
            this.tilt.SetActive(true);
		}
          GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        foreach(GameObject obj in Objanim)
		{
			obj.GetComponent<Animator>().SetBool("Show",false);
			obj.GetComponent<Animator>().SetBool("Close",true);
		}
		// The dialog deactivates 1.5 s later so the Close animation can play; timeScale is already
		// back to 1 here.
		Invoke("HideObjectiveDialog",1.5f);
	}
}
