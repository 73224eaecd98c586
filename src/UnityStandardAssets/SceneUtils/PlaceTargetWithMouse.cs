/*
 * On each left click, moves this object to the first collider point hit by a ray from the main
 * camera through the cursor, then passes its transform to setTargetOn through a SetTarget message.
 */
using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public float surfaceOffset = 1.5f;
        public GameObject setTargetOn;

        private void Update()
        {
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            RaycastHit hitInfo;
            if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo))
            {
                return;
            }

            // The offset lifts the marker off the surface along its normal: a hit at height 0 with
            // an upward normal lands at 1.5.
            transform.position = hitInfo.point + hitInfo.normal*surfaceOffset;
            
            if (setTargetOn != null)
            {
                setTargetOn.SendMessage("SetTarget", transform);
            }
        }
    }
}
