using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    /// <summary>
    /// Moves this object to the clicked point on any collider and passes its transform to
    /// setTargetOn.
    /// </summary>
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;
        public float surfaceOffset = 1.5f; // How far above the terrain the target object should be placed.


        private void Update()
        {
            // When the mouse is clicked, place the target on the terrain at the clicked location, offset from the surface by 'surfaceOffset'.
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            // Camera.main is found by the MainCamera tag, so a camera with that tag must exist in
            // the scene.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (!Physics.Raycast(ray, out hit))
            {
                return;
            }
            // The offset follows the surface normal, so on a wall it pushes out from the wall. For
            // example, a normal of (0,1,0) with an offset of 1.5 gives 1.5 units up.
            transform.position = hit.point + hit.normal*surfaceOffset; // Place the object a little above the hit point.
            
            // If there is a setTargetOn object, set its target.
            if (setTargetOn != null)
            {
                // SendMessage by default logs an error when no component on the object has a
                // SetTarget method.
                setTargetOn.SendMessage ("SetTarget", transform);
            }
        }
    }
}
