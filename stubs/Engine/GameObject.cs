// Stand-in for Unity's GameObject: components, activation, tag, layer and the lifecycle it drives.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool isAsset;
        [NonSerialized] internal bool keepOnLoad;
        [NonSerialized] bool m_Active = true;
        [NonSerialized] Transform m_Transform;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.Attach(this);
            components.Add(m_Transform);
            Engine.AddRoot(this);
        }

        public Transform transform { get { return m_Transform; } }

        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (IsDestroyed || !m_Active)
                {
                    return false;
                }
                Transform p = m_Transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        /// <summary>Wakes or disables the components below when the object's state in the hierarchy
        /// changes, as Unity does.</summary>
        public void SetActive(bool value)
        {
            if (IsDestroyed || m_Active == value)
            {
                return;
            }
            bool before = activeInHierarchy;
            m_Active = value;
            bool after = activeInHierarchy;
            if (!before && after)
            {
                Engine.Wake(this);
            }
            else if (before && !after)
            {
                Engine.Deactivate(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Cloner.SerializedDefaults(c);
            c.Attach(this);
            components.Add(c);
            if (!Engine.Suspended && activeInHierarchy && !IsAssetObject)
            {
                Engine.WakeComponent(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.IsDestroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t && !c.IsDestroyed)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            foreach (GameObject go in Engine.Walk(this))
            {
                if (includeInactive || go.activeInHierarchy)
                {
                    list.AddRange(go.GetComponents<T>());
                }
            }
            return list.ToArray();
        }

        /// <summary>Calls the method on every behaviour of this object that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            object[] args = value == null ? new object[0] : new object[] { value };
            // When no behaviour has the method, nothing happens here, while Unity's SendMessage by
            // default logs an error that the message has no receiver.
            foreach (Component c in components.ToArray())
            {
                if (c is Behaviour b && !b.IsDestroyed)
                {
                    Engine.Invoke(b, methodName, args);
                }
            }
        }

        /// <summary>True for prefabs and their children: they never wake or update.</summary>
        internal bool IsAssetObject
        {
            get { return m_Transform.root.gameObject.isAsset; }
        }
    }
}
