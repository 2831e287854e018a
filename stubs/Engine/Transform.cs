// Stand-in for Unity's Transform: parent and children in sibling order, local and world pose.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        [NonSerialized] Transform m_Parent;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_Parent != null)
                {
                    t = t.m_Parent;
                }
                return t;
            }
        }

        public Vector3 position
        {
            // Unlike Unity, whose world position also applies the parents' scale, the world pose
            // here combines only the parents' positions and rotations; this stub keeps no scale.
            get { return m_Parent == null ? localPosition : m_Parent.position + m_Parent.rotation * localPosition; }
            set { localPosition = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        /// <summary>
        /// This property is read-only in this stub, whereas Unity's Transform.eulerAngles can also
        /// be set.
        /// </summary>
        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void SetParent(Transform p) { SetParent(p, true); }

        /// <summary>Moves this object under p (null: to the roots) at the end of the sibling list.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == this)
            {
                return;
            }
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 pos = position;
            Quaternion rot = rotation;
            if (m_Parent != null)
            {
                m_Parent.children.Remove(this);
            }
            else
            {
                Engine.RemoveRoot(gameObject);
            }
            m_Parent = p;
            if (p != null)
            {
                p.children.Add(this);
            }
            else
            {
                Engine.AddRoot(gameObject);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
            bool nowActive = gameObject.activeInHierarchy;
            if (!wasActive && nowActive && !gameObject.IsAssetObject)
            {
                Engine.Wake(gameObject);
            }
            else if (wasActive && !nowActive)
            {
                Engine.Deactivate(gameObject);
            }
        }

        public void SetAsFirstSibling()
        {
            List<Transform> list = m_Parent != null ? m_Parent.children : null;
            if (list == null)
            {
                Engine.MoveRoot(gameObject, true);
                return;
            }
            list.Remove(this);
            list.Insert(0, this);
        }

        public void SetAsLastSibling()
        {
            List<Transform> list = m_Parent != null ? m_Parent.children : null;
            if (list == null)
            {
                Engine.MoveRoot(gameObject, false);
                return;
            }
            list.Remove(this);
            list.Add(this);
        }

        /// <summary>Finds a descendant by a path of child names, "a/b".</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                {
                    if (c.name == part && !c.IsDestroyed)
                    {
                        next = c;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

        /// <summary>Children in sibling order; a snapshot, so destroying while looping is safe.</summary>
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
