// Stand-in for Unity's Animator, RuntimeAnimatorController, AnimatorOverrideController and AnimatorStateInfo.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>An animation controller asset: a name and the names of its clips (there are no real states).</summary>
    public class RuntimeAnimatorController : Object
    {
        [SerializeField] internal List<string> clipNames = new List<string>();

        public RuntimeAnimatorController()
        {
        }

        /// <summary>Host: a controller with these clip names.</summary>
        public RuntimeAnimatorController(string name, params string[] clipNames)
        {
            this.name = name;
            this.clipNames.AddRange(clipNames);
        }
    }

    /// <summary>A controller that replaces clips of another one, by clip name.</summary>
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        [SerializeField] RuntimeAnimatorController m_Controller;
        [SerializeField] Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();

        public AnimatorOverrideController(RuntimeAnimatorController controller)
        {
            runtimeAnimatorController = controller;
        }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set
            {
                m_Controller = value;
                clipNames = value != null ? new List<string>(value.clipNames) : new List<string>();
                name = value != null ? value.name : "";
            }
        }

        /// <summary>The clip that replaces the named one, or null.</summary>
        public AnimationClip this[string name]
        {
            get
            {
                AnimationClip clip;
                return overrides.TryGetValue(name, out clip) ? clip : null;
            }
            set
            {
                if (value == null)
                {
                    overrides.Remove(name);
                }
                else
                {
                    overrides[name] = value;
                }
            }
        }
    }

    /// <summary>The current state: always "Idle", finished (there are no real states).</summary>
    public struct AnimatorStateInfo
    {
        public bool IsName(string name) { return name == "Idle"; }

        public float normalizedTime { get { return 1f; } }
    }

    /// <summary>Animator parameters by name, in the order first set; clips are not played.</summary>
    public class Animator : Behaviour
    {
        // One table: the value's type is the one last set. Kept in an ICopyable so Instantiate copies it.
        sealed class ParameterTable : ICopyable
        {
            public readonly List<string> names = new List<string>();
            public readonly Dictionary<string, object> values = new Dictionary<string, object>();

            public object CopyWith(Func<object, object> map)
            {
                ParameterTable copy = new ParameterTable();
                copy.names.AddRange(names);
                foreach (KeyValuePair<string, object> kv in values)
                {
                    copy.values[kv.Key] = kv.Value;
                }
                return copy;
            }
        }

        [SerializeField] RuntimeAnimatorController m_Controller;
        ParameterTable parameters = new ParameterTable();

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; }
        }

        /// <summary>Host: "name=value" for every parameter, in the order first set (e.g. "Attack=2", "Dead=true").</summary>
        public IEnumerable<string> Parameters
        {
            get
            {
                foreach (string n in parameters.names)
                {
                    object v = parameters.values[n];
                    string text = v is float f ? f.ToString("0.###", CultureInfo.InvariantCulture)
                        : v is bool b ? (b ? "true" : "false")
                        : Convert.ToString(v, CultureInfo.InvariantCulture);
                    yield return n + "=" + text;
                }
            }
        }

        void Set(string name, object value)
        {
            if (!parameters.values.ContainsKey(name))
            {
                parameters.names.Add(name);
            }
            parameters.values[name] = value;
        }

        object Get(string name)
        {
            object v;
            return parameters.values.TryGetValue(name, out v) ? v : null;
        }

        public void SetFloat(string name, float value) { Set(name, value); }

        public void SetInteger(string name, int value) { Set(name, value); }

        public void SetBool(string name, bool value) { Set(name, value); }

        // An unknown parameter reads 0 / false; one set as another type is converted.
        public float GetFloat(string name)
        {
            object v = Get(name);
            return v is float f ? f : v is int i ? i : v is bool b ? (b ? 1f : 0f) : 0f;
        }

        public int GetInteger(string name)
        {
            object v = Get(name);
            return v is int i ? i : v is float f ? (int)f : v is bool b ? (b ? 1 : 0) : 0;
        }

        public bool GetBool(string name)
        {
            object v = Get(name);
            return v is bool b ? b : v is float f ? f != 0f : v is int i && i != 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }
    }
}
