using UnityEngine;

public class EnvironmentHandler : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BackButtonClicked(){
		Application.LoadLevel ("MainMenu");
	}

	/// <summary>
	/// The index is kept statically so the next scene can read the chosen environment.
	/// </summary>
	public void EnvironmentButtonClicked(int index){
		GameConstants.enviormentNo = index;
		Application.LoadLevel ("BusSelection");
		
	}
}
