using UnityEngine;
using UnityEngine.UI;
using SWS;
/// <summary>
/// This script is attached with ParkingPosition. It handles ParkingCamera,ActivationofParking,close and open gate,
/// after 3 passengers have entered in bus,bus is ready to drive and  Parking position image will be invisible.
/// </summary>
public class ParkingPositionScript : MonoBehaviour {

	/// <summary>
	/// Parking zone: filling the image while inside confirms parking, then three passengers board
	/// and the bus drives on.
	/// </summary>
	private bool isInParkingPosition; // flag for player inside parking zone
	private bool isReadyTostartParking; // flag for confirming position
	public Image parkingImage; //image for serching parking position
	public GameObject MainCamera; //Maincamera
	public GameObject ParkingCamera; //ParkingCamera
	public GameObject[] Buses; //Bus in game 
	public GameObject Characters; //Passengers
	public GameObject OpenGateButton; // after reaching passengers can enter bus by opening gate
	/// <summary>
	/// Static so passenger scripts can count boarders; reset on Start.
	/// </summary>
	public static int PassengerCount; // carry count of passengers
	private bool isPassengerIsInTheBus; //flag for carring no of passengers
	public GameObject bus1FinalPosition;
	public GameObject bus2FinalPosition;
	public GameObject bus3FinalPosition;
	public GameObject bus4FinalPosition;
	public GameObject bus5FinalPosition;
	
	public GameObject PlusPoint;
	public Text pluspointText;
	public Text xpText;
	public GameObject[] busanim;
	//
	void Start () {
		PassengerCount =0;
		isPassengerIsInTheBus=false;
		isInParkingPosition =false;
		isReadyTostartParking=false;
		
	
	}

	// Update is called once per frame
	void Update () {
		
		// Fill grows by deltaTime, so staying inside about one second confirms parking; leaving
		// resets it.
		if(isInParkingPosition && parkingImage.fillAmount < 1&& !isReadyTostartParking)
		{
			parkingImage.fillAmount+=Time.deltaTime;
		}
		else if(isInParkingPosition && !isReadyTostartParking)
		 	ActivateParking();
		
		
		// Exactly three boarded passengers close the gate; the flag keeps this to once.
		if(PassengerCount == 3 && !isPassengerIsInTheBus)
		{
			closegateanim();
		}
		
	
	}
	// after 3 passengers are in bus the gate will close.
	void closegateanim()
	{
		foreach(GameObject obj in busanim)
		{
			obj.GetComponent<Animator>().SetBool("close",true);
			obj.GetComponent<Animator>().SetBool("open",false);
		}
		isPassengerIsInTheBus =true;
		Invoke("DriveBusAgain", 3f);//after 3 second the bus will ready for drive
	}
	void DriveBusAgain()
	{
		
		MainCamera.SetActive(true);
		ParkingCamera.SetActive(false);
		foreach(GameObject obj in Buses)
			{
				
				// Bus physics resume after being frozen during parking.
				obj.GetComponent<Rigidbody>().isKinematic=false;
			}
			GameObject.Find("2s").GetComponent<Image>().enabled=false;
			GameObject.Find("3s").GetComponent<Image>().enabled=false;
			GameObject.Find("4s").GetComponent<Image>().enabled=false;
			GameObject.Find("5s").GetComponent<Image>().enabled=true;
		
			GameObject.Find("1s").GetComponent<Image>().enabled=false;
			
			// Adds 100 points to the level's crash score, paid as cash on fail or complete.
			int crashpoints=PlayerPrefs.GetInt("crash");
			int bonus=100;
			crashpoints=crashpoints+bonus;
			PlayerPrefs.SetInt("crash",crashpoints);
			PlusPoint.SetActive(true);
			pluspointText.text="You Done Nice Job  "+bonus;
			xpText.text=""+crashpoints;
			Invoke ("pluspoint",3);
			
			// Reveals the target for the selected bus; values outside 1 to 5 show none.
			int selectedbus=PlayerPrefs.GetInt("SelectedBus",1);
			if(selectedbus==1)
			{
				bus1FinalPosition.SetActive(true);
			}
			else if (selectedbus==2)
			{
				bus2FinalPosition.SetActive(true);
			}
			else if (selectedbus==3)
			{
				bus3FinalPosition.SetActive(true);
			}
			else if (selectedbus==4)
			{
				bus4FinalPosition.SetActive(true);
			}
			else if (selectedbus==5)
			{
				bus5FinalPosition.SetActive(true);
			}
			
	}
	//if player come in Parking zone and confirm position then this method run
	void ActivateParking()
	{
		parkingImage.fillAmount=0; 
		isReadyTostartParking=true;
		foreach(GameObject obj in Buses)
		{
			// Snaps every bus to the zone, keeping each bus's own height.
			obj.transform.position = new Vector3( transform.position.x,obj.transform.position.y,transform.position.z);
			obj.transform.rotation = transform.rotation;
			
			// Kinematic so the bus cannot move while passengers board.
			obj.GetComponent<Rigidbody>().isKinematic=true;
		}
		MainCamera.SetActive(false);
		ParkingCamera.SetActive(true);
		OpenGateButton.SetActive(true);
		// First child is the zone marker, hidden so parking cannot trigger again.
		transform.GetChild(0).gameObject.SetActive(false);
	
	}
	/// <summary>
	/// call after reaching to the Parking position and clicking on parking position.It will open gate and passenger will move forward.
	/// </summary>
	public void DoorOpenButtonClicked2()
	{    PassengerEndPosition.passngr=false;
		foreach(GameObject obj in busanim)
		{
			obj.GetComponent<Animator>().SetBool("open",true);
			obj.GetComponent<Animator>().SetBool("close",false);
		}
		// Boards children 3 to 5 of "Characters1"; DoorOpenButtonClicked uses children 0 to 2 of
		// "Characters" with the other walk flag.
		GameObject charac= transform.Find("Characters1").gameObject;
		print("vv");
		charac.transform.GetChild(3).GetComponent<splineMove>().enabled=true;
		charac.transform.GetChild(4).GetComponent<splineMove>().enabled=true;
		charac.transform.GetChild(5).GetComponent<splineMove>().enabled=true;
		charac.transform.GetChild(3).GetComponent<Animator>().SetBool("walk2",true);
		charac.transform.GetChild(4).GetComponent<Animator>().SetBool("walk2",true);
		charac.transform.GetChild(5).GetComponent<Animator>().SetBool("walk2",true);
		OpenGateButton.SetActive(false);
	}
    public void DoorOpenButtonClicked()
    {
        PassengerEndPosition.passngr = true;
        foreach (GameObject obj in busanim)
        {
            obj.GetComponent<Animator>().SetBool("open", true);
            obj.GetComponent<Animator>().SetBool("close", false);
        }
        GameObject charac = transform.Find("Characters").gameObject;
        print("vv");
        charac.transform.GetChild(0).GetComponent<splineMove>().enabled = true;
        charac.transform.GetChild(1).GetComponent<splineMove>().enabled = true;
        charac.transform.GetChild(2).GetComponent<splineMove>().enabled = true;
        charac.transform.GetChild(0).GetComponent<Animator>().SetBool("walk", true);
        charac.transform.GetChild(1).GetComponent<Animator>().SetBool("walk", true);
        charac.transform.GetChild(2).GetComponent<Animator>().SetBool("walk", true);
        OpenGateButton.SetActive(false);
    }
	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Collider>().tag.Equals("Player"))
		{
			isInParkingPosition=true;
			parkingImage.gameObject.SetActive(true);
			print("Enter"+isInParkingPosition);
		}
	}
	void OnTriggerExit(Collider other)
	{
		if(other.GetComponent<Collider>().tag.Equals("Player"))
		{
			isInParkingPosition=false;
			parkingImage.fillAmount=0;
			parkingImage.gameObject.SetActive(false);
			print("exit"+isInParkingPosition);
		}
	}
	void pluspoint()
	{ 
	    PlusPoint.SetActive(false);
		// Removes the zone so this parking spot runs once per level.
		Destroy(gameObject);
	}
}
