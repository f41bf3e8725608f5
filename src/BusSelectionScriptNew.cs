/*
 * Drives a garage screen where the player steps through ten bus models, sees which are locked, and
 * buys or selects one, keeping cash, unlock flags and the chosen bus in PlayerPrefs. The arrow
 * handlers show one bus at a spawn point, move currentBus by one and call BusStatus, which reads
 * the "Bus<n>Status" key and shows or hides the lock, buy button and price. BuyButtonClicked opens
 * either the buy dialog or the not-enough-cash dialog and hides the garage menu. The dialog
 * buttons close it again through Animator flags and a delayed cashNotEnough. Update keeps the
 * arrows and the video button in step each frame, and selecting an owned bus saves it and loads
 * the GamePlay scene after an interstitial.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class BusSelectionScriptNew : MonoBehaviour
{

    public Text cashText;


    /// <summary>
    /// The buy dialog's Animators get their Show and Close bools flipped as it opens and closes;
    /// every entry needs an Animator, since the GetComponent result is used directly.
    /// </summary>
    public GameObject[] Exitanim;

    /// <summary>
    /// The not-enough-cash dialog's Animators get the same Show and Close pairing.
    /// </summary>
    public GameObject[] Cashanim;
    public GameObject MainMenuG;
    public GameObject BusSelectiong;
    public GameObject BuyButton;
    public GameObject Locked;
    public GameObject mainMenu;
    /// <summary>
    /// Prices in XP for buses 2 to 10, indexed by bus number minus 2, so bus 2 uses busPrices[0]
    /// and bus 10 uses busPrices[8]; bus 1 has no entry.
    /// </summary>
    public int[] busPrices;
    /// <summary>
    /// Each newly shown bus is moved to this point before it is activated.
    /// </summary>
    public Transform position;
    public GameObject cmra;
    public float speedFactor = 1000;
    public Text BusPriceText;
    public GameObject BuyDialog, NotEnoughCashDialog;
    public GameObject leftButton, rightButton;
    public GameObject VideoButton, Bus1, Bus2, Bus3, Bus4, Bus5, Bus6, Bus7, Bus8, Bus9, Bus10;
    private GameObject music;



    /// <summary>
    /// One-based number of the bus on screen; it picks both the Bus&lt;n&gt;Status key and the
    /// price entry.
    /// </summary>
    private int currentBus;
    public GameObject unlockAll;

    void Awake()
    {
        // Loads the "Garage" prefab from a Resources folder and spawns it during Awake, before
        // Start runs.
        Instantiate(Resources.Load("Garage", typeof(GameObject)));
        cashText.text = " " + PlayerPrefs.GetInt("UserCash");
        music = GameObject.FindGameObjectWithTag("Music");
    }
    // Use this for initialization
    void Start()
    {
        // PlayerPrefs returns 0 for a missing key, so a fresh install skips the unlock.
        if (PlayerPrefs.GetInt("InAppDone", 0) == 1)
        {
            UnLockEveryThing();
        }
        currentBus = 1;
        Time.timeScale = 1;
        currentBus = 1;
        // Bus 1 is shown first without a BusStatus call, so the lock widgets keep whatever state
        // the scene or UnLockEveryThing left them in.
        HideAllBuses();
        Bus1.SetActive(true);
        cashText.text = " " + PlayerPrefs.GetInt("UserCash");
    }

    public void UnLockEveryThing()
    {
        // Only buses 2 to 10 have status keys; BusStatus and SelectButtonClicked treat bus 1 as
        // owned without one.
        PlayerPrefs.SetInt("Bus2Status", 1);
        PlayerPrefs.SetInt("Bus3Status", 1);
        PlayerPrefs.SetInt("Bus4Status", 1);
        PlayerPrefs.SetInt("Bus5Status", 1);
        PlayerPrefs.SetInt("Bus6Status", 1);
        PlayerPrefs.SetInt("Bus7Status", 1);
        PlayerPrefs.SetInt("Bus8Status", 1);
        PlayerPrefs.SetInt("Bus9Status", 1);
        PlayerPrefs.SetInt("Bus10Status", 1);
        unlockAll.SetActive(false);

        #region UnlockingBuses

        // Hides the lock UI for the bus on screen at once, since BusStatus only runs again on the
        // next arrow press.
        Locked.SetActive(false);
        BuyButton.SetActive(false);
        BusPriceText.text = string.Empty;

        #endregion UnlockingBuses
    }

    /// <summary>
    /// This runs every frame, so the arrows are set again on the next frame after any other code
    /// hides them, except while a buy or cash dialog has the garage buttons hidden.
    /// </summary>
    void Update()
    {
        #region HideAndShowButtons

        // While a dialog is up, mainMenu is inactive, so both arrows stay hidden until a dialog
        // button turns the menu back on.
        if (currentBus == 1 || !mainMenu.activeSelf)
        {
            leftButton.SetActive(false);
        }
        else
        {
            leftButton.SetActive(true);
        }

        if (currentBus == 10 || !mainMenu.activeSelf)
        {
            rightButton.SetActive(false);
        }
        else
        {
            rightButton.SetActive(true);
        }
        #endregion HideAndShowButtons
        #region CheckingVideoAvailablity

        // Checks the default placement, while VideoButtonClicked asks for the "rewardedVideo"
        // placement.
        if (Advertisement.IsReady())
        {
            VideoButton.SetActive(true);
        }
        else
        {
            VideoButton.SetActive(false);
        }

        #endregion CheckingVideoAvailablity
    }

    public void rightButtonClicked()
    {
        // The click sound is found by name on every press; without a "buttonclick" object carrying
        // an AudioSource this throws before the bus changes.
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Each branch hides all buses, then places and activates the next one; the counter rises
        // after the chain, so from 3 Bus4 is shown and currentBus becomes 4.
        if (currentBus == 1)
        {
            print(currentBus);
            HideAllBuses();
            Bus2.transform.position = position.transform.position;
            Bus2.SetActive(true);
        }
        else if (currentBus == 2)
        {
            HideAllBuses();
            Bus3.transform.position = position.transform.position;
            Bus3.SetActive(true);
        }

        else if (currentBus == 3)
        {
            HideAllBuses();
            Bus4.transform.position = position.transform.position;
            Bus4.SetActive(true);
        }

        else if (currentBus == 4)
        {
            HideAllBuses();
            Bus5.transform.position = position.transform.position;
            Bus5.SetActive(true);
        }
        else if (currentBus == 5)
        {
            HideAllBuses();
            Bus6.transform.position = position.transform.position;
            Bus6.SetActive(true);
        }
        else if (currentBus == 6)
        {
            HideAllBuses();
            Bus7.transform.position = position.transform.position;
            Bus7.SetActive(true);
        }
        else if (currentBus == 7)
        {
            HideAllBuses();
            Bus8.transform.position = position.transform.position;
            Bus8.SetActive(true);
        }
        else if (currentBus == 8)
        {
            HideAllBuses();
            Bus9.transform.position = position.transform.position;
            Bus9.SetActive(true);
        }
        else if (currentBus == 9)
        {
            HideAllBuses();
            Bus10.transform.position = position.transform.position;
            Bus10.SetActive(true);
        }
        currentBus = currentBus + 1;
        print(currentBus);
        if (currentBus == 1)
        {
            currentBus = 10;
        }

        // Refreshes the lock, buy button and price for the bus now in view.
        BusStatus(currentBus);
    }

    private void HideAllBuses()
    {
        Bus1.SetActive(false);
        Bus2.SetActive(false);
        Bus3.SetActive(false);
        Bus4.SetActive(false);
        Bus5.SetActive(false);
        Bus6.SetActive(false);
        Bus7.SetActive(false);
        Bus8.SetActive(false);
        Bus9.SetActive(false);
        Bus10.SetActive(false);
    }
    public void LeftButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // At bus 1 no bus is shown; other values show the previous bus.
        if (currentBus == 1)
        {
        }
        else if (currentBus == 2)
        {
            HideAllBuses();
            Bus1.transform.position = position.transform.position;
            Bus1.SetActive(true);
        }
        else if (currentBus == 3)
        {
            HideAllBuses();
            Bus2.transform.position = position.transform.position;
            Bus2.SetActive(true);
        }

        else if (currentBus == 4)
        {
            HideAllBuses();
            Bus3.transform.position = position.transform.position;
            Bus3.SetActive(true);
        }
        else if (currentBus == 5)
        {
            HideAllBuses();
            Bus4.transform.position = position.transform.position;
            Bus4.SetActive(true);
        }
        else if (currentBus == 6)
        {
            HideAllBuses();
            Bus5.transform.position = position.transform.position;
            Bus5.SetActive(true);
        }
        else if (currentBus == 7)
        {
            HideAllBuses();
            Bus6.transform.position = position.transform.position;
            Bus6.SetActive(true);
        }
        else if (currentBus == 8)
        {
            HideAllBuses();
            Bus7.transform.position = position.transform.position;
            Bus7.SetActive(true);
        }
        else if (currentBus == 9)
        {
            HideAllBuses();
            Bus8.transform.position = position.transform.position;
            Bus8.SetActive(true);
        }
        else if (currentBus == 10)
        {
            HideAllBuses();
            Bus9.transform.position = position.transform.position;
            Bus9.SetActive(true);
        }
        // As with the right arrow, the counter changes after the chain, so from 6 Bus5 is shown
        // and currentBus becomes 5.
        currentBus = currentBus - 1;
        print(currentBus);
        if (currentBus == 10)
        {
            currentBus = 1;
        }
        BusStatus(currentBus);
    }

    private void BusStatus(int busNumber)
    {
        #region CheckingBuses

        if (busNumber != 1)
        {
            // A missing key reads as 0, so a never-bought bus counts as locked; any value other
            // than 0 or 1 changes nothing.
            int status = PlayerPrefs.GetInt("Bus" + busNumber + "Status");
            if (status == 0)
            {

                Locked.SetActive(true);
                BuyButton.SetActive(true);
                unlockAll.SetActive(true);
                // Example: bus 5 shows busPrices[3] followed by "XP".
                BusPriceText.text = busPrices[busNumber - 2] + "XP";
            }
            else if (status == 1)
            {
                HideLockAndResetPriceAfterInApp();
            }
        }
        else if (busNumber == 1)
        {
            HideLockAndResetPriceAfterInApp();
        }

        #endregion CheckingBuses
    }

    private void HideLockAndResetPriceAfterInApp()
    {
        // Unity's bool test on an object is false both for null and for a destroyed object. The
        // cast to object tells these apart, so a destroyed reference falls back to finding
        // "locked" by name, while a plain null skips the step.
        if (Locked)
        {
            Locked.SetActive(false);
        }
        else if ((object)Locked != null)
        {
            GameObject.Find("locked").SetActive(false);
        }

        if (BuyButton)
        {
            BuyButton.SetActive(false);
            // unlockAll is hidden only in this branch, when BuyButton still exists.
            unlockAll.SetActive(false);
        }
        else if ((object)BuyButton != null)
        {
            GameObject.Find("Buy").SetActive(false);
        }

        if (BusPriceText)
        {
            BusPriceText.text = string.Empty;
        }
        else if ((object)BusPriceText != null)
        {
            GameObject.Find("BusPrice").GetComponent<Text>().text = string.Empty;
        }
    }

    public void BuyButtonClicked()
    {

        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        int userCash = PlayerPrefs.GetInt("UserCash");
        // currentBus must be 2 or more here, since the price index is currentBus minus 2. Example:
        // 1200 cash against a price of 800 opens the buy dialog, while 500 against 800 opens the
        // cash dialog.
        if (userCash >= busPrices[currentBus - 2])
        {
            BuyDialog.SetActive(true);
            foreach (GameObject anim in Exitanim)
            {

                anim.GetComponent<Animator>().SetBool("Show", true);
                anim.GetComponent<Animator>().SetBool("Close", false);
            }
            HideLockedButtons();
            // Turning mainMenu off also stops Update from showing the arrows while the dialog is
            // open.
            mainMenu.SetActive(false);
        }
        else
        {
            NotEnoughCashDialog.SetActive(true);
            foreach (GameObject anim in Cashanim)
            {

                anim.GetComponent<Animator>().SetBool("Show", true);
                anim.GetComponent<Animator>().SetBool("Close", false);
            }
            HideLockedButtons();
            mainMenu.SetActive(false);
        }
    }

    private void HideLockedButtons()
    {
        BuyButton.SetActive(false);
        unlockAll.SetActive(false);
        leftButton.SetActive(false);
        rightButton.SetActive(false);
    }

    private void ShowLockedButtons()
    {
        BuyButton.SetActive(true);
        unlockAll.SetActive(true);
        Locked.SetActive(true);
        leftButton.SetActive(true);
        rightButton.SetActive(true);
    }

    public void OkButtonNotEnoughCash()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        foreach (GameObject anim in Cashanim)
        {

            anim.GetComponent<Animator>().SetBool("Show", false);
            anim.GetComponent<Animator>().SetBool("Close", true);
        }
        // Brings back the lock and buy widgets, which still match the locked bus on screen.
        ShowLockedButtons();
        mainMenu.SetActive(true);
        // The dialogs stay active for one second, giving the Close animations set above time to
        // play, and then cashNotEnough deactivates both.
        Invoke("cashNotEnough", 1);
    }

    public void NoButtonClickedBuyDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        foreach (GameObject anim in Exitanim)
        {

            anim.GetComponent<Animator>().SetBool("Show", false);
            anim.GetComponent<Animator>().SetBool("Close", true);
        }
        ShowLockedButtons();
        mainMenu.SetActive(true);
        Invoke("cashNotEnough", 1);
    }
    public void YesButtonClickedBuyDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        foreach (GameObject anim in Exitanim)
        {

            anim.GetComponent<Animator>().SetBool("Show", false);
            anim.GetComponent<Animator>().SetBool("Close", true);
        }
        Invoke("cashNotEnough", 1);
        mainMenu.SetActive(true);
        leftButton.SetActive(true);
        rightButton.SetActive(true);
        // HideLockedButtons hid the buy and unlock-all buttons when the dialog opened, so only the
        // lock and price need clearing here.
        Locked.SetActive(false);
        BusPriceText.text = string.Empty;
        PlayerPrefs.SetInt("Bus" + currentBus + "Status", 1);
        int userCash = PlayerPrefs.GetInt("UserCash");
        // Affordability was already checked in BuyButtonClicked. Example: 1200 cash minus a price
        // of 800 stores 400 under UserCash and shows "400".
        userCash = userCash - busPrices[currentBus - 2];
        PlayerPrefs.SetInt("UserCash", userCash);
        cashText.text = userCash + string.Empty;

    }

    public void nextButtonClicked()
    {
    }

    public void BackButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Sets the static flag on BGScript before switching panels.
        BGScript.BGG = true;
        MainMenuG.SetActive(true);
        BusSelectiong.SetActive(false);
    }
    public void SelectButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        int busStatus = PlayerPrefs.GetInt("Bus" + currentBus + "Status");
        // Bus 1 has no status key, so it needs its own check.
        if (busStatus == 1 || currentBus == 1)
        {
            PlayerPrefs.SetInt("SelectedBus", currentBus);
            int gameMode = PlayerPrefs.GetInt("SelectedMode");

            if (gameMode == 1)
            {
                GameObject.Find("Loading").GetComponent<Image>().enabled = true;
                // The interstitial is requested at 0.5 seconds and the scene loads at 1 second,
                // both timed from this click, while the Loading image shows.
                Invoke("AdsCalling", 0.5f);
                Invoke("nextLevelCalling", 1);
            }
            else
            {
                GameObject.Find("Loading").GetComponent<Image>().enabled = true;
                Invoke("AdsCalling", 0.5f);
                Invoke("nextLevelCalling", 1);
            }
        }
        else
        {
            // A locked bus sends the player into the same flow as the buy button.
            BuyButtonClicked();
        }
    }

    private void nextLevelCalling()
    {
        Application.LoadLevel("GamePlay");

    }
    private void AdsCalling()
    {
        // Asks the first GoogleMobileAdsDemoScript found in the scene to show an interstitial.
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }
    public void VideoButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Does nothing while the rewarded placement is not ready.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        // Only a finished view pays out; a skipped or failed view is just logged.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                int userCash = PlayerPrefs.GetInt("UserCash");
                // Example: 300 cash becomes 800, which is saved and shown at once.
                userCash= userCash + 500;
                PlayerPrefs.SetInt("UserCash", userCash);
                cashText.text = userCash + string.Empty;
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    void cashNotEnough()
    {
        NotEnoughCashDialog.SetActive(false);
        BuyDialog.SetActive(false);
    }
}
