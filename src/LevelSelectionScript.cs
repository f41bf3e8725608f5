using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// This script is attched with LevelSelectionScript . It will handle button clicks and Ads calls in LevelSelection Scene.
/// </summary>
public class LevelSelectionScript : MonoBehaviour {
	
	// Use this for initialization
	public GameObject[] locks;
    public GameObject[] LVL;
    public GameObject[] BButton;
    public GameObject playbtn;
    public GameObject[] Stars;
    private int lvl;
	void Start () {
        Time.timeScale = 1f;
        // Level selection: locks levels past totalLevels and shows earned stars for unlocked ones.
        int lvlCount=PlayerPrefs.GetInt("totalLevels",1);
		// Relocks all ten first, so locks needs at least ten entries; only the first totalLevels
		// are then unlocked.
		for(int i=0;i<10;i++)
		{
			locks[i].SetActive(true);
		}
		for(int j=0;j<lvlCount && j<locks.Length;j++)
		{
			locks[j].SetActive(false);
		}
		int st;
		for(int m=0;m<lvlCount && m<Stars.Length;m++)
		{
			st=PlayerPrefs.GetInt("level"+(m+1)+"stars");
			for(int n=0;n<st;n++)
			{
				// Star count per level picks how many child star images show, so it must not
				// exceed the child count.
				Stars[m].transform.GetChild(n).gameObject.SetActive(true);
			}

		}
	}
	
	/// <summary>
	/// Levels the button clicked.called after any level button is clicked
	/// </summary>
	/// <param name="level">Level.</param>
	public void LevelButtonClicked(int level)
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		// Button index is zero-based, stored level is one-based: index 0 saves level 1.
		PlayerPrefs.SetInt("CurrentLevel",level+1);
        int lvlCount = PlayerPrefs.GetInt("totalLevels", 1);
        lvl = PlayerPrefs.GetInt("CurrentLevel", 1);
        // Play is offered only for unlocked levels.
        if (lvl <= lvlCount)
        {

            playbtn.SetActive(true);
        }
        else
        {
            playbtn.SetActive(false);
        }

        for(int i = 0; i < 10; i++)
        {
            LVL[i].SetActive(false);
        }
        // Back to a zero-based index for the ten-entry LVL and BButton arrays; level 11 or more
        // would be out of range.
        lvl = lvl - 1;
        LVL[lvl].gameObject.SetActive(true);
        for(int i= 0; i < 10; i++)
        {
            BButton[i].SetActive(false);
        }
        BButton[lvl].gameObject.SetActive(true);
	}
    public void playbtnclick()
    {
        GameObject.Find("Loading").GetComponent<Image>().enabled = true;
        // Interstitial at 0.5 s, scene load at 1 s, after the loading image is shown.
        Invoke("AdsCalling", 0.5f);
        Invoke("nextLevelCalling", 1f);
    }

	private void nextLevelCalling()
	{
		// Loads "Level" plus the one-based level, e.g. index 2 loads "Level3".
		Application.LoadLevel("Level"+(lvl+1));
	}
	void AdsCalling()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
	}
	
	/// <summary>
	/// call when back button clicked
	/// </summary>
	public void BackButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.LoadLevel("BusSelection");
	}
}
