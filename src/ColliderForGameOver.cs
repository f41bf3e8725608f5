using UnityEngine;

/// <summary>
/// Set by the first fail zone hit in a level, so later zones are ignored; GameplayScript resets it.
/// </summary>
public class ColliderForGameOver : MonoBehaviour {

	public static bool fail;
}
