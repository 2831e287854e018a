// Stand-in for Unity's UnityEngine.Object: names, Unity's null, Instantiate, Destroy and DontDestroyOnLoad.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Base of engine objects: a name, a destroyed flag that makes == treat the object as null,
    /// cloning through Cloner and destruction queued with Engine.
    /// </summary>
    public class Object
    {
        [NonSerialized] string m_Name = "";
        [NonSerialized] internal bool IsDestroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return m_Name; }
        internal virtual void SetName(string value) { m_Name = value; }

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.IsDestroyed;
            bool bNull = (object)b == null || b.IsDestroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o == null); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsDestroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, null, null, false);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Clone(original, position, rotation, null, true);
        }

        /// <summary>Takes effect at the end of the frame, or t seconds later.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null)
            {
                Engine.QueueDestroy(obj, t);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                go.transform.root.gameObject.keepOnLoad = true;
            }
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            // Unity's CreateInstance runs Awake and OnEnable on the new instance, but this stub
            // only calls the parameterless constructor.
            return new T();
        }
    }

    /// <summary>Blank placeholder art: a named sprite with no pixels.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>Blank placeholder clip: a name, no curves and no events.</summary>
    public class AnimationClip : Object
    {
    }

    /// <summary>Blank placeholder sound: a name only.</summary>
    public class AudioClip : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
