// Stand-in for Unity's UnityEvent and UnityEvent<T> (UnityEngine.Events), with persistent and runtime listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A field value that Instantiate copies by asking it; map turns an original reference into its copy.</summary>
    internal interface ICopyable
    {
        object CopyWith(Func<object, object> map);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Persistent calls (as a scene file holds them) and runtime listeners (AddListener).</summary>
    public abstract class UnityEventBase : ICopyable
    {
        // A persistent call: a target object and what to call on it (with the event's argument, if any).
        internal sealed class PersistentCall
        {
            public Object target;
            public Delegate call;
        }

        internal readonly List<PersistentCall> persistent = new List<PersistentCall>();
        internal readonly List<Delegate> runtime = new List<Delegate>();

        /// <summary>Host wiring: a call that the scene file would hold. It is skipped once target is destroyed.</summary>
        public void AddPersistentListener(Object target, Action<Object> call)
        {
            persistent.Add(new PersistentCall { target = target, call = call });
        }

        /// <summary>Removes the runtime listeners only; persistent calls stay, as in Unity.</summary>
        public void RemoveAllListeners()
        {
            runtime.Clear();
        }

        internal void AddPersistent(Object target, Delegate call)
        {
            persistent.Add(new PersistentCall { target = target, call = call });
        }

        object ICopyable.CopyWith(Func<object, object> map)
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            foreach (PersistentCall pc in persistent)
            {
                copy.persistent.Add(new PersistentCall { target = (Object)map(pc.target), call = pc.call });
            }
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { runtime.Add(call); }

        public void Invoke()
        {
            foreach (PersistentCall pc in persistent.ToArray())
            {
                if (pc.target != null)
                {
                    ((Action<Object>)pc.call)(pc.target);
                }
            }
            foreach (Delegate d in runtime.ToArray())
            {
                ((UnityAction)d)();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { runtime.Add(call); }

        /// <summary>Host wiring: a persistent call that receives the event's argument.</summary>
        public void AddPersistentListener(Object target, Action<Object, T0> call)
        {
            AddPersistent(target, call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (PersistentCall pc in persistent.ToArray())
            {
                if (pc.target == null)
                {
                    continue;
                }
                if (pc.call is Action<Object, T0> a1)
                {
                    a1(pc.target, arg0);
                }
                else
                {
                    ((Action<Object>)pc.call)(pc.target);
                }
            }
            foreach (Delegate d in runtime.ToArray())
            {
                ((UnityAction<T0>)d)(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    /// <summary>A pointer event's data (the host's `send` passes none).</summary>
    public class PointerEventData
    {
    }
}
