// Stand-in for the touch-drag asset's QuickDrag (HedgehogTeam EasyTouch): the drag-start and
// drag-end events that the scene wires as the asset's inspector does, each handed the dragged
// object. The host asks it to drag.
using System;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class QuickDrag : MonoBehaviour
    {
        public Action<GameObject> onDragStart;
        public Action<GameObject> onDragEnd;

        /// <summary>
        /// Drags the object to where the pointer is; a disabled QuickDrag does nothing.
        /// </summary>
        public bool Drag()
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                return false;
            }
            onDragStart?.Invoke(gameObject);
            transform.position = Input.mousePosition;
            onDragEnd?.Invoke(gameObject);
            return true;
        }
    }
}
