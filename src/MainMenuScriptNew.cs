/*
 * Drives the main menu scene. Start resets state left by gameplay, sets up ads, decides whether to
 * show the rate prompt and copies the sound setting, and the public methods are button handlers
 * that switch panels and dialogs. The rate and exit dialogs close the same way: their animator
 * switches from Show to Close, the menu buttons return, and exitrate deactivates both dialogs a
 * second later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;
using Resources = UnityEngine.Resources;
using UnityEngine.Advertisements;
public class MainMenuScriptNew : MonoBehaviour {
	
	// Use this for initialization
	public GameObject MainMenuButtons;
	public GameObject RateUsDialog;
	public GameObject ExitDialog;
	public Animator Exitanim;
	public Animator Objanim;
	public GameObject SettingMode;
    public GameObject panellMain;
    public GameObject panellMode;
 
  
	public GameObject ModeSelection;
	public GameObject MainMenu;
	public GameObject BusSelection;
    void Start() {
		// Clears the mode so the gameplay scene loads no stunt prefab until a mode is chosen
		// again.
		ChallengeStartScript.modeno = 0;
		MainMenu.SetActive(true);
		BusSelection.SetActive(false);
        // Gameplay may leave timeScale at 0 or 0.01, so it is reset on entry.
        Time.timeScale = 1;

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
        MainMenuButtons.SetActive(true);
        // The counter starts at 1 and is saved one higher on every start, so the prompt shows on
        // the 3rd, 6th, 9th start and so on until AlreadyRated is 1.
        int dialogCount=PlayerPrefs.GetInt("ShowRateDialog",1);
		int alreadyRated = PlayerPrefs.GetInt("AlreadyRated");
		if(alreadyRated == 0)
		  if((dialogCount % 3 == 0) )
		   	 ShowRateDialog ();
		dialogCount++;
		PlayerPrefs.SetInt("ShowRateDialog",dialogCount);
        // Any stored value other than 1 maps to 2.
        int soundcount = PlayerPrefs.GetInt("sound2", 1);
        if (soundcount == 1)
        {
            PlayerPrefs.SetInt("sound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("sound", 2);
        }
        
	}

	public void OnSettingClicked()
	{
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		// Settings shows the main panel and hides the mode panel; the two mode handlers do the
		// opposite.
		panellMode.SetActive (false);
		panellMain.SetActive (true);
		SettingMode.SetActive (true);
	}
	/// <summary>
	/// Raises the carrier mode clicked event.
	/// </summary>
	public void CarrierModeClicked()
	{
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // SelectedMode is 1 here and 2 in FreeModeClicked; both handlers then show the same
        // panels.
        PlayerPrefs.SetInt("SelectedMode",1);
		SettingMode.SetActive (true);
		panellMain.SetActive (false);
		panellMode.SetActive (true);
		ModeSelection.SetActive (false);
	}
	/// <summary>
	/// Raises the free mode clicked event.
	/// </summary>
	public void FreeModeClicked()
	{
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("SelectedMode",2);
		SettingMode.SetActive (true);
		panellMain.SetActive (false);
		panellMode.SetActive (true);
		ModeSelection.SetActive (false);
	}
	/// <summary>
	/// called after play button clicled.
	/// </summary>
	public void PlayButtonClicked()
	{
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        ModeSelection.SetActive (true);
	}
	/// <summary>
	/// Backed button clicked.
	/// </summary>
	public void BackButtonClicked()
	{
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        ModeSelection.SetActive (false);
	}

	void Update()
	{
		// The back key opens the rate dialog, not the exit dialog.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			//on backbutton
			
			ShowRateDialog();
		}
	}

	/// <summary>
	/// Shows the rate dialog.
	/// </summary>
	public void ShowRateDialog()
	{
		RateUsDialog.SetActive(true);
		Objanim.SetBool("Show",true);
		Objanim.SetBool("Close",false);
		MainMenuButtons.SetActive(false);
	}
	/// <summary>
	/// Likes the button clicked.
	/// </summary>
	public void LikeButtonClicked()
	{
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Setting this stops Start from showing the prompt again.
        PlayerPrefs.SetInt("AlreadyRated",1);
		Objanim.SetBool("Show",false);
		Objanim.SetBool("Close",true);
		MainMenuButtons.SetActive(true);
		// exitrate runs one second later, so the dialog stays active while its Close animation
		// plays.
		Invoke("exitrate",1f);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carstunts");
	}
	/// <summary>
	/// Laters the button clicked.
	/// </summary>
	public void LaterButtonClicked()
	{
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Objanim.SetBool("Show",false);
		Objanim.SetBool("Close",true);
		MainMenuButtons.SetActive(true);
		Invoke("exitrate",1f);
	}
	
    public void ShowExitDialog()
	  {
        // Falls back to the interstitial when no Unity ad is ready; the exit dialog opens either
        // way.
        if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else
		{
			FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}	
    ExitDialog.SetActive(true);
		Exitanim.SetBool("Show",true);
		Exitanim.SetBool("Close",false);
		MainMenuButtons.SetActive(false);
        
    }
    public void QuitButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        ShowExitDialog();
    }
    /// <summary>
    /// Yes button clicked.
    /// </summary>
    public void YesButtonClicked()
	{
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.Quit();
	}
	/// <summary>
	/// calls when no button is clicked
	/// </summary>
	public void NoButtonClicked()
	{
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Exitanim.SetBool("Show",false);
		Exitanim.SetBool("Close",true);
		MainMenuButtons.SetActive(true);
		Invoke("exitrate",1f);
	}
	/// <summary>
	/// calls when more apps button is clicked
	/// </summary>
	public void MoreAppsButtonClicked()
	{
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}
    private void exitrate()
	{
		// Deactivates both dialogs, whichever one was closing.
		RateUsDialog.SetActive (false);
         ExitDialog.SetActive(false);
	}
}
