using UnityEngine;

/// <summary>
/// Set when the level has failed; GameplayScript resets it on start.
/// </summary>
public class StuntFinalPosition : MonoBehaviour {

	public static bool fail;
}
