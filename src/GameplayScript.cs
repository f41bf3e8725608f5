/*
 * Runs one level of play. Awake spawns the shared environment and the mode's stunt prefab, Start
 * resets the static flags that other scripts read and write, and Update counts down the level
 * timer. Failing and completing both follow a timed sequence: first a banner, then a wait panel
 * after one second, then an interstitial ad and the result dialog after two. Both result dialogs
 * move the "crash" points into "UserCash". Completing can also unlock a level and add a reward
 * based on the scene name. A finished rewarded video puts play back into the running state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameplayScript : MonoBehaviour {
	
	public GameObject[] GameButtons;
	/// <summary>
	/// Static so that the objective dialog and the ad callback can set it; Update counts down only
	/// while it is true.
	/// </summary>
	public static bool isGameStarted=false;
	public static bool isGameComplete=false;
	/// <summary>
	/// Update runs the countdown at all only while this static flag is true.
	/// </summary>
	public static bool isTime;
	private int currentBus=1;
	public GameObject[] failanim;
	public GameObject[] companim;
	public Text TimeText;
	public float LevelTime;
	public GameObject ssound;
	
	public GameObject plzwait;
	/// <summary>
	/// Static remaining time in seconds, started from LevelTime in Start.
	/// </summary>
	public static float currentTime;
	public GameObject GameCompleteDialog;
	public GameObject GameFailDialog;
	void Awake()
	{
		Instantiate(Resources.Load("Multi Game Env", typeof(GameObject)));
		int env_no=ChallengeStartScript.modeno;
		// Only mode numbers 1 to 10 load a stunt prefab; any other value, such as the 0 the main
		// menu stores, loads the shared environment alone.
		if((env_no>=1)&&(env_no<=10))
		{
			Instantiate(Resources.Load("Parker Stunts"+env_no, typeof(GameObject)));
		}
	}
	void Start () {
		// These statics outlive a scene load, so they are cleared here before the new attempt.
		StuntFinalPosition.fail=false;
		ColliderForGameOver.fail=false;
		currentBus= PlayerPrefs.GetInt("SelectedBus",1);
		isGameStarted=false;
		isGameComplete=false;
		HideGameButtons();
		currentTime=LevelTime;
	}
	
	public void HideGameButtons()
	{
		foreach(GameObject obj in GameButtons)
		{
			obj.SetActive(false);
		}
	}
	public void ShowGameButtons()
	{
		foreach(GameObject obj in GameButtons)
		{
			obj.SetActive(true);
		}
		// Scheme 1 (the default) hides buttons 2 and 11, scheme 2 hides 0, 1 and 11, and scheme 3
		// hides 0, 1, 2 and 4; any other value leaves all of them shown. GameButtons needs at
		// least 12 entries.
		int controls=PlayerPrefs.GetInt("Controls",1);
		if(controls==1)
		{
			GameButtons[2].SetActive(false);
            GameButtons[11].SetActive(false);
		}
		else if(controls==2)
		{
			GameButtons[1].SetActive(false);
			GameButtons[0].SetActive(false);
			GameButtons[11].SetActive(false);
		}
        else if (controls == 3)
        {
            GameButtons[1].SetActive(false);
            GameButtons[0].SetActive(false);
            GameButtons[2].SetActive(false);
            GameButtons[4].SetActive(false);
        }
    }
	void Update()
	{
		
		if(isTime)
		{	if(isGameStarted && currentTime >0 && !PauseMenuScript.isGamePaused)
			{
				currentTime -=Time.deltaTime;
				TimeText.text=ToMinuteSeconds(currentTime);
			}
			else if(isGameStarted && !isGameComplete && currentTime <=0 && !PauseMenuScript.isGamePaused)
			{
				print("timeEnd");
				GameFailforAdsCalling();
				StuntFinalPosition.fail=true;
				isGameComplete=true;
			}
		}
	}
	//---------------------Show Gameover Dialog---------------------
	public void ShowGameOver()
	{
		// A missing key reads as 0; the points are banked into UserCash and the counter is zeroed
		// so they are not paid twice.
		int crashpoints=PlayerPrefs.GetInt("crash");
		AddCash(crashpoints);
		PlayerPrefs.SetInt("crash",0);
		GameObject.Find("LevelFailSound").GetComponent<AudioSource>().Play();
		isGameComplete=true;
		HideGameButtons();
		GameFailDialog.SetActive(true);
		foreach(GameObject obj in failanim)
		{
			obj.GetComponent<Animator>().SetBool("Show",true);
		}
		// Game time drops to 1% rather than stopping.
		Time.timeScale=0.01f;
		print("GameOver");
	}

	//---------------------Show Game Complete Dialog---------------------
	public void ShowGameComplete()
	{
		int crashpoints=PlayerPrefs.GetInt("crash");
		AddCash(crashpoints);
		PlayerPrefs.SetInt("crash",0);
		GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().Play();
		int totallevels = PlayerPrefs.GetInt("totalLevels",1);
		int currentlevel = PlayerPrefs.GetInt("CurrentLevel",1);
		// Only clearing the newest unlocked level unlocks another: CurrentLevel 3 with totalLevels
		// 3 gives totalLevels 4, while replaying level 2 changes nothing.
		if(currentlevel == totallevels)
		{
			totallevels++;
			PlayerPrefs.SetInt("totalLevels",totallevels);
		}
		     ssound.SetActive(false);
		     isGameComplete=true;
			 GameCompleteDialog.SetActive(true);
			 foreach(GameObject obj in companim)
			 {
			 	obj.GetComponent<Animator>().SetBool("Show",true);
			 }
			// Invoke uses scaled time, so time() freezes the game about 0.7 s after the dialog
			// opens.
			Invoke("time", 0.7f);
			// The reward depends on the scene name: 1000 times the number at the end of the stunt,
			// parkour and Time scenes 1 to 5; any other scene adds no extra cash.
			if(Application.loadedLevelName == "stunt1")
			{
				AddCash(1000);
			}
			else if(Application.loadedLevelName == "stunt2")
			{
				AddCash(2000);
			}
			else if(Application.loadedLevelName == "stunt3")
			{
				
				AddCash(3000);
			}
			else if(Application.loadedLevelName == "stunt4")
			{
				AddCash(4000);
			}
			else if(Application.loadedLevelName == "stunt5")
			{
				AddCash(5000);
			}
			else if(Application.loadedLevelName == "parkour1")
			{
				AddCash(1000);
			}
			else if(Application.loadedLevelName == "parkour2")
			{
				
				AddCash(2000);
			}
			else if(Application.loadedLevelName == "parkour3")
			{
				
				AddCash(3000);
			}
			else if(Application.loadedLevelName == "parkour4")
			{
				AddCash(4000);
			}
			else if(Application.loadedLevelName == "parkour5")
			{
				AddCash(5000);
			}
			else if(Application.loadedLevelName == "Time1")
			{
				AddCash(1000);
			}
			else if(Application.loadedLevelName == "Time2")
			{
				
				AddCash(2000);
			}
			else if(Application.loadedLevelName == "Time3")
			{
				
				AddCash(3000);
			}
			else if(Application.loadedLevelName == "Time4")
			{
				AddCash(4000);
			}
			else if(Application.loadedLevelName == "Time5")
			{
				AddCash(5000);
			}


	}
	
	//------------------------------------------------------------
	public void GameFailforAdsCalling()
	{
		print("fail");
		GameObject.Find("failImg").transform.GetComponent<Image>().enabled=true;
		HideGameButtons();
		// Shared schedule with GameCompleteforAdsCalling: at 1 s the banner gives way to the wait
		// panel, and at 2 s the ad and the result dialog are both requested.
		Invoke("PleaseWaitImage", 1f);
		Invoke("AdsCalling", 2f);
		Invoke("ShowGameOver", 2f);
	}
	public void GameCompleteforAdsCalling()
	{
		GameObject.Find("completeImg").transform.GetComponent<Image>().enabled=true;
		HideGameButtons();
		Invoke("PleaseWaitImage", 1f);
		Invoke("AdsCalling", 2f);
		Invoke("ShowGameComplete", 2f);
	}
	public void PleaseWaitImage()
	{
		// Hides whichever result banner is showing; both objects must exist in the scene, because
		// Find is called on each.
		if(GameObject.Find("failImg").transform.GetComponent<Image>().enabled==true)
		{
			GameObject.Find("failImg").transform.GetComponent<Image>().enabled=false;
		}
		if(GameObject.Find("completeImg").transform.GetComponent<Image>().enabled==true)
		{
			GameObject.Find("completeImg").transform.GetComponent<Image>().enabled=false;
		}
		plzwait.SetActive(true);
	}
	void AdsCalling()
		{   
			plzwait.SetActive(false);
			// Needs a GoogleMobileAdsDemoScript in the scene.
			FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
	
   public void time()
    {
    	// Called by name through Invoke from ShowGameComplete.
    	Time.timeScale=0;
    }

	/// <summary>
	/// Adds the cash.
	/// </summary>
	/// <param name="cashWin">Cash win.</param>
	private void AddCash(int cashWin)
	{
		int lastCash =PlayerPrefs.GetInt("UserCash");
		lastCash+=cashWin;
		PlayerPrefs.SetInt("UserCash",lastCash);
	}
	private string ToMinuteSeconds(float time)
	{
		// The cast applies to time before dividing, so both are integer operations: 125.7 becomes
		// 125, giving 2 minutes and 5 seconds, shown as "2 : 05". A small negative remainder such
		// as -0.3 truncates to 0 and shows "0 : 00".
		int minutes = (int) time/60;
		int seconds = (int) time % 60;
		
		if(seconds < 10)
			return minutes +" : "+"0"+seconds;
		
		return minutes +" : "+seconds;
	}

    public void VideoButtonClicked()
    {
        // Time is restored before the ad, so it stays at 1 whether the video finishes, is skipped
        // or fails.
        Time.timeScale = 1f;
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Time.timeScale = 1f;
                // A level failed at time-up gets its full time back, or Update would fail it again.
                if (currentTime <= 0) currentTime = LevelTime;
                // Reopening play reverses what the result path set: the controls come back and
                // Update resumes the countdown.
                isGameStarted = true;
                isGameComplete = false;
                ShowGameButtons();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    public void modebtnclick()
    {
  FindObjectOfType<ChallengeStartScript>().ModeButt0nClick();
    }
}
