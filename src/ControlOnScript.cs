/*
 * One second after the scene starts, shows the gameplay buttons, sets the shared game-started
 * flag, and enables one control scheme from the stored "Controls" preference: 1 for buttons, 2 for
 * steering, anything else for tilt.
 */
using DG.Tweening;
using UnityEngine;

public class ControlOnScript : MonoBehaviour
{
    public GameObject Steering, LeftButton, RightButton, tilt, down;

    void Start()
    {
        // The method is found by name as a string, so renaming buttons() would quietly stop this
        // call.
        Invoke("buttons", 1f);
    }

    public void buttons()
    {
        FindObjectOfType<GameplayScript>().ShowGameButtons();
        GameplayScript.isGameStarted = true;
        // A missing key reads as 0, which falls through to tilt.
        if (PlayerPrefs.GetInt("Controls") == 1)
        {
            Steering.SetActive(false);
            tilt.SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            down.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Controls") == 2) {
            LeftButton.SetActive(false);
            RightButton.SetActive(false);
            tilt.SetActive(false);
            Steering.SetActive(true);
            down.SetActive(true);
        }
        else
        {
            Steering.SetActive(false);
            // The down control appears in the button and steering schemes only.
            down.SetActive(false);
            LeftButton.SetActive(false);
            RightButton.SetActive(false);
            tilt.SetActive(true);
        }
    }
}
