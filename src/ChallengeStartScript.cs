/*
 * Acts as a challenge entry trigger. When a sitcar-tagged object enters, this object's own tag
 * picks one of fifteen challenges, stores its code in the static modeno, and fills and shows the
 * panel. ModeButt0nClick later reads modeno to set GameplayScript.isTime and load the matching
 * scene. modeno is static, so every instance shares it and the last trigger entered decides what
 * the button loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class ChallengeStartScript : MonoBehaviour {

	/// <summary>
	/// Hidden in Awake and shown only after the car enters a trigger whose tag matches a challenge.
	/// </summary>
	public GameObject ChallengeParkourPanel;
	public Text chlngtext,chlngxptext;
	/// <summary>
	/// Codes: 1–5 stunt, 6–10 parkour, 11–15 time trial; 0 until a trigger sets it.
	/// </summary>
	public static int modeno=0;

	// Use this for initialization
	void Awake () {
		ChallengeParkourPanel.SetActive (false);
	}
	
	void Start () {
	
	}

	void OnTriggerEnter(Collider other) {

		// These are separate ifs, but an object has one tag, so at most one block runs per entry;
		// any other tag leaves modeno and the panel unchanged.
		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("stunt1"))
		{   modeno=1;
			print("STUNT1");
			ChallengeParkourPanel.SetActive(true);
			// XP shown is 1000 times the number within the group, so stunt3, parkour3 and time3
			// all show 3000.
			chlngxptext.text = (1000).ToString ();
			chlngtext.text = "STUNT 1";
		}

		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("stunt2"))
		{   modeno=2;
			print("STUNT2");
			ChallengeParkourPanel.SetActive(true);
			chlngxptext.text = (2000).ToString ();
			chlngtext.text = "STUNT 2";
		}

		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("stunt3"))
		{   modeno=3;
			print("STUNT3");
			ChallengeParkourPanel.SetActive(true);
			chlngxptext.text = (3000).ToString ();
			chlngtext.text = "STUNT 3";
		}
		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("stunt4"))
		{   modeno=4;
			print("STUNT4");
			ChallengeParkourPanel.SetActive(true);
			chlngxptext.text = (4000).ToString ();
			chlngtext.text = "STUNT 4";
		}
		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("stunt5"))
		{   modeno=5;
			print("STUNT5");
			ChallengeParkourPanel.SetActive(true);
			chlngxptext.text = (5000).ToString ();
			chlngtext.text = "STUNT 5";
		}

		// Parkour 
		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("parkour1"))
		{   modeno=6;
			print("parkour1");
			ChallengeParkourPanel.SetActive(true);
			chlngxptext.text = (1000).ToString ();
			chlngtext.text = "PARKOUR 1";
		}
		
		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("parkour2"))
		{   modeno=7;
			print("parkour2");
			ChallengeParkourPanel.SetActive(true);
			chlngxptext.text = (2000).ToString ();
			chlngtext.text = "PARKOUR 2";
		}
		
		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("parkour3"))
		{   modeno=8;
			print("parkour3");
			ChallengeParkourPanel.SetActive(true);
			chlngxptext.text = (3000).ToString ();
			chlngtext.text = "PARKOUR 3";
		}
		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("parkour4"))
		{   modeno=9;
			print("parkour4");
			ChallengeParkourPanel.SetActive(true);
			chlngxptext.text = (4000).ToString ();
			chlngtext.text = "PARKOUR 4";
		}
		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("parkour5"))
		{   modeno=10;
			print("parkour5");
			ChallengeParkourPanel.SetActive(true);
			chlngxptext.text = (5000).ToString ();
			chlngtext.text = "PARKOUR 5";
		}

		// Time Trial 
		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("time1"))
		{   modeno=11;
			print("time1");
			ChallengeParkourPanel.SetActive(true);
			chlngxptext.text = (1000).ToString ();
			chlngtext.text = "TIME 1";
		}
		
		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("time2"))
		{   modeno=12;
			print("time2");
			ChallengeParkourPanel.SetActive(true);
			chlngxptext.text = (2000).ToString ();
			chlngtext.text = "TIME 2";
		}
		
		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("time3"))
		{   modeno=13;
			print("time3");
			ChallengeParkourPanel.SetActive(true);
			chlngxptext.text = (3000).ToString ();
			chlngtext.text = "TIME 3";
		}
		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("time4"))
		{   modeno=14;
			print("time4");
			ChallengeParkourPanel.SetActive(true);
			chlngxptext.text = (4000).ToString ();
			chlngtext.text = "TIME 4";
		}
		if (other.gameObject.tag.Equals("sitcar") && this.gameObject.CompareTag("time5"))
		{   modeno=15;
			print("time5");
			ChallengeParkourPanel.SetActive(true);
			chlngxptext.text = (5000).ToString ();
			chlngtext.text = "TIME 5";
		}
	}

	/// <summary>
	/// Hides the panel but does not reset modeno, so the button still loads the last challenge
	/// entered.
	/// </summary>
	void OnTriggerExit(Collider other) {
		if (other.gameObject.tag.Equals("sitcar")) {
			print("Trigger Exit");
			ChallengeParkourPanel.SetActive(false);
		}
	}

	public void ModeButt0nClick()
	{
		// Example: after a parkour3 trigger modeno is 8, so isTime becomes false and the parkour3
		// scene loads; modeno 13 sets isTime true and loads Time3.
		switch (modeno)
		{
		case 1:
			GameplayScript.isTime = false;
			Application.LoadLevel ("stunt1");
			break;
		case 2:
			GameplayScript.isTime = false;
			Application.LoadLevel ("stunt2");
			break;
		case 3:
			GameplayScript.isTime = false;
			Application.LoadLevel ("stunt3");
			break;
		case 4:
			GameplayScript.isTime = false;
			Application.LoadLevel("stunt4");
			break;
		case 5:
			GameplayScript.isTime = false;
			Application.LoadLevel ("stunt5");
			break;
		case 6:
			GameplayScript.isTime = false;
			Application.LoadLevel ("parkour1");
			break;
		case 7:
			GameplayScript.isTime = false;
			Application.LoadLevel ("parkour2");
			break;
		case 8:
			GameplayScript.isTime = false;
			Application.LoadLevel ("parkour3");
			break;
		case 9:
			GameplayScript.isTime = false;
			Application.LoadLevel ("parkour4");
			break;
		case 10:
			GameplayScript.isTime = false;
			Application.LoadLevel ("parkour5");
			break;
		case 11:
			// The static flag is set before the load, so it already holds its value once the new
			// scene starts.
			GameplayScript.isTime = true;
			Application.LoadLevel ("Time1");
			break;
		case 12:
			GameplayScript.isTime = true;
			Application.LoadLevel ("Time2");
			break;
		case 13:
			GameplayScript.isTime = true;
			Application.LoadLevel ("Time3");
			break;
		case 14:
			GameplayScript.isTime = true;
			Application.LoadLevel ("Time4");
			break;
		case 15:
			GameplayScript.isTime = true;
			Application.LoadLevel ("Time5");
			break;
		// Reached for modeno 0, meaning no trigger has been entered yet, or any value outside
		// 1–15.
		default:
			GameplayScript.isTime = false;
			Application.LoadLevel ("GamePlay");
			break;
		}
	}
	
}
