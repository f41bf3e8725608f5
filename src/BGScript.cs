/*
 * Hides the background panel and its button and swaps the active sound object from sound0 to
 * sound1, either once when Tap is called or every frame while BGG is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGScript : MonoBehaviour
{

    public Image Bg;
    public GameObject BG;
    public GameObject btn;
   /// <summary>
   /// Static, so every BGScript instance reads this one shared value.
   /// </summary>
   public static bool BGG = false;
    public GameObject sound0;
    public GameObject sound1;
    // Use this for initialization
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        if (BGG)
        {
            BG.SetActive(false);
            btn.SetActive(false);
            sound0.SetActive(false);
            sound1.SetActive(true);
        }
    }

    public  void Tap()
    {
        // Find looks the object up by name on each tap; without an active "buttonclick" object the
        // call throws before anything is hidden.
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();

            sound0.SetActive(false);
            sound1.SetActive(true);
            BG.SetActive(false);
            btn.SetActive(false);
        
    }
}
