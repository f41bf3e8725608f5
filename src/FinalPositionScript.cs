/*
 * Runs a parking stop. While a Player-tagged collider stays inside, Update fills parkingImage, and
 * a full bar calls ActivateParking once. That snaps the buses onto this transform, swaps cameras,
 * and 1.5 s later opens the doors and starts six passengers walking. Once the static
 * PassengerCount equals 2, Update calls DriveBusAgain once. It frees the buses, adds a 100-point
 * bonus and, after 3 s, restores the main camera and destroys this object.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class FinalPositionScript : MonoBehaviour {
	/// <summary>
	/// isReadyTostartParking stops the fill and ActivateParking from repeating after the first full
	/// bar.
	/// </summary>
	private bool isInParkingPosition, isReadyTostartParking;
	public Image parkingImage;
	public GameObject MainCamera, ParkingCamera;
	public GameObject[] Buses;

	public GameObject warehouse;
	 public static int PassengerCount;
	private bool isPassengerIsInTheBus;
	public GameObject Characters;
	public GameObject PlusPoint;
	public Text pluspointText, xpText;
	// Use this for initialization
	void Start () {
		// PassengerCount is static, so it is reset here; otherwise a value left from an earlier
		// scene would carry over.
		PassengerCount = 0;
		isPassengerIsInTheBus = false;
		isInParkingPosition = false;
		isReadyTostartParking = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		// fillAmount grows by deltaTime each frame, so the bar fills in about one second; at 60
		// fps each frame adds about 0.017.
		if(isInParkingPosition && parkingImage.fillAmount<1 && !isReadyTostartParking) {
			parkingImage.fillAmount+= Time.deltaTime;
		}
		else if(isInParkingPosition && !isReadyTostartParking){
			ActivateParking();
		}
		// isPassengerIsInTheBus is set inside DriveBusAgain, so the bonus is granted once even
		// though the count stays at 2.
		if(PassengerCount == 2 && !isPassengerIsInTheBus){
			DriveBusAgain();
		}
	}
	public GameObject[] busanim;
	void DriveBusAgain(){
		foreach (var item in busanim) {
			item.GetComponent<Animator>().SetBool("open", false);
			item.GetComponent<Animator>().SetBool("close", true);
			
		}
		isPassengerIsInTheBus = true;
		foreach (GameObject bus in Buses) {
			bus.GetComponent<Rigidbody>().isKinematic = false;
		}
		GameObject.Find("2s").GetComponent<Image>().enabled = false;
		GameObject.Find("3s").GetComponent<Image>().enabled = false;
		GameObject.Find("4s").GetComponent<Image>().enabled = false;
		GameObject.Find("5s").GetComponent<Image>().enabled = true;
		GameObject.Find("1s").GetComponent<Image>().enabled = false;
		// Example: a stored crash of 250 becomes 350 and is shown in xpText as "350".
		int crashpoints = PlayerPrefs.GetInt("crash");
		int bonus = 100;
		crashpoints = crashpoints + bonus;
		PlayerPrefs.SetInt("crash", crashpoints);
		PlusPoint.SetActive(true);
		pluspointText.text = "You Done Nice Job  "+ bonus;
		xpText.text = "" + crashpoints;
		Invoke("pluspoint", 3f);
		
		warehouse.SetActive(true);

	}
	void ActivateParking(){
		foreach (var item in busanim) {
			item.GetComponent<Animator>().SetBool("open", true);
			item.GetComponent<Animator>().SetBool("close", false);
			
		}
		parkingImage.fillAmount = 0;
		isReadyTostartParking = true;
		foreach (GameObject bus in Buses) {
			// Only x and z come from this transform; each bus keeps its own height. It is made
			// kinematic so physics cannot move it while parked.
			bus.transform.position = new Vector3(this.transform.position.x, bus.transform.position.y, this.transform.position.z);
			bus.transform.rotation = this.transform.rotation;
			bus.GetComponent<Rigidbody>().isKinematic = true;
			
		}
		MainCamera.SetActive (false);
		ParkingCamera.SetActive (true);
		this.transform.GetChild (0).gameObject.SetActive (false);
	
		// Delays the doors opening and the passengers walking until 1.5 s after the snap.
		Invoke ("DoorOpenButtonClicked", 1.5f);
		
	}

	public void DoorOpenButtonClicked(){
		foreach (var item in busanim) {
			
			item.GetComponent<Animator>().SetBool("close", false);
			item.GetComponent<Animator>().SetBool("open", true);
		}
		Characters.SetActive (true);
		GameObject Periphery1 = GameObject.Find("Sitting1");
		GameObject Periphery2 = GameObject.Find("Sitting2");
		
		Periphery1.transform.GetChild(0).gameObject.SetActive(false);
		Periphery1.transform.GetChild(1).gameObject.SetActive(false);
		Periphery1.transform.GetChild(2).gameObject.SetActive(false);
		
		Periphery2.transform.GetChild(0).gameObject.SetActive(false);
		Periphery2.transform.GetChild(1).gameObject.SetActive(false);
		Periphery2.transform.GetChild(2).gameObject.SetActive(false);
		
		
		// Expects a child named Characters with at least six children, each with a splineMove and
		// an Animator.
		GameObject AllPassengers = transform.Find("Characters").gameObject;
		AllPassengers.transform.GetChild(0).GetComponent<SWS.splineMove>().enabled = true;
		AllPassengers.transform.GetChild(1).GetComponent<SWS.splineMove>().enabled = true;
		AllPassengers.transform.GetChild(2).GetComponent<SWS.splineMove>().enabled = true;
		AllPassengers.transform.GetChild(3).GetComponent<SWS.splineMove>().enabled = true;
		AllPassengers.transform.GetChild(4).GetComponent<SWS.splineMove>().enabled = true;
		AllPassengers.transform.GetChild(5).GetComponent<SWS.splineMove>().enabled = true;
		
		AllPassengers.transform.GetChild(0).GetComponent<Animator>().SetBool("walk",true);
		AllPassengers.transform.GetChild(1).GetComponent<Animator>().SetBool("walk",true);
		AllPassengers.transform.GetChild(2).GetComponent<Animator>().SetBool("walk",true);
		AllPassengers.transform.GetChild(3).GetComponent<Animator>().SetBool("walk",true);
		AllPassengers.transform.GetChild(4).GetComponent<Animator>().SetBool("walk",true);
		AllPassengers.transform.GetChild(5).GetComponent<Animator>().SetBool("walk",true);
	}

	void OnTriggerEnter(Collider other)
	{   
		if(other.GetComponent<Collider>().tag.Equals("Player")) {
			isInParkingPosition = true;
			parkingImage.gameObject.SetActive(true);
		}
	}
	
	void OnTriggerExit(Collider other)
	{   
		if(other.GetComponent<Collider>().tag.Equals("Player")) {
			isInParkingPosition = false;
			// Leaving early resets the bar, so the next entry starts filling again from zero.
			parkingImage.fillAmount = 0;
			parkingImage.gameObject.SetActive(false);
		}
	}
	void pluspoint()
	{
		ParkingCamera.SetActive (false);
		MainCamera.SetActive (true);
		
		PlusPoint.SetActive(false);
		// Destroying this object ends its Update, so the parking sequence can't run again.
		Destroy(this.gameObject);
	}



}
