// Stand-in for Unity's AudioSource and AudioMixer (UnityEngine.Audio): what plays, no sound is made.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Plays its clip: isPlaying from Play until Stop or until it is disabled.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        [System.NonSerialized] bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }

        void OnDisable()
        {
            playing = false;
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>A mixer asset: named float parameters that the host exposes.</summary>
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> exposed = new Dictionary<string, float>();

        public AudioMixer(string name)
        {
            this.name = name;
        }

        /// <summary>Host: expose a parameter, as the mixer asset would.</summary>
        public void Expose(string name, float initial)
        {
            exposed[name] = initial;
        }

        /// <summary>False for a parameter that is not exposed.</summary>
        public bool SetFloat(string name, float value)
        {
            if (!exposed.ContainsKey(name))
            {
                return false;
            }
            exposed[name] = value;
            return true;
        }

        /// <summary>Host: the exposed parameters and their values, for `show`.</summary>
        public IEnumerable<KeyValuePair<string, float>> Parameters { get { return exposed; } }
    }
}
