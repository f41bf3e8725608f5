using UnityEngine;

/// <summary>
/// While the game is paused the level timer stands still.
/// </summary>
public class PauseMenuScript : MonoBehaviour {

	public static bool isGamePaused;
}
