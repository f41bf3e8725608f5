using UnityEngine;

/// <summary>
/// Respawn pose: ChkPointScript stores the last checkpoint reached here.
/// </summary>
public class RsetScript : MonoBehaviour {

	public static Vector3 chkPointP;
	public static Quaternion chkPointR;
}
