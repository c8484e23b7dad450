// Stand-in for Unity's Transform and RectTransform: a parent chain where a child's world position is
// its parent's position plus the parent's rotation applied to its local position (no scaling).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// RectTransform here adds only SetAsLastSibling, while Unity defines SetAsLastSibling on
    /// Transform itself and gives RectTransform anchors, pivot and size, which this stub lacks.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal Transform parent_;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// parent is read-only in this stub, unlike Unity, where assigning it reparents the
        /// transform. Here only SetParent moves a transform to a new parent.
        /// </summary>
        public Transform parent
        {
            get { return parent_; }
        }

        public Vector3 position
        {
            get { return parent_ == null ? localPosition : parent_.position + parent_.rotation * localPosition; }
            set { localPosition = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * (value - parent_.position); }
        }

        public Quaternion rotation
        {
            get { return parent_ == null ? localRotation : parent_.rotation * localRotation; }
            set { localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        /// <summary>
        /// The rotation as Euler degrees in 0-360, read back from where it turns forward, up and right.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = forward, u = rotation * Vector3.up, r = rotation * new Vector3(1, 0, 0);
                return new Vector3(Degrees(Math.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(Math.Atan2(f.x, f.z)), Degrees(Math.Atan2(r.y, u.y)));
            }
        }

        static float Degrees(double radians)
        {
            return (float)((radians * 180 / Math.PI + 360) % 360);
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        /// <summary>
        /// Moves this transform under another; with worldPositionStays it keeps its place in the
        /// world, else its local values.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parent_?.children.Remove(this);
            parent_ = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
            }
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction != Vector3.zero)
            {
                rotation = Quaternion.LookRotation(direction);
            }
        }
    }

    public class RectTransform : Transform
    {
        public void SetAsLastSibling()
        {
            if (parent_ != null)
            {
                parent_.children.Remove(this);
                parent_.children.Add(this);
            }
        }
    }
}
