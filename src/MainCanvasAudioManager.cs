/*
 * Keeps a single instance that switches menu audio on Photon connection events. Joining the lobby
 * stops every source and plays audioSources[1], and a disconnect stops them all and plays
 * audioSources[0].
 */
using Com.Teltara.MagicaeMundi;
using UnityEngine;
using UnityEngine.UI;


namespace Com.Teltara.MagicaeMundi
{
    public class MainCanvasAudioManager : Photon.PunBehaviour
    {
        public static MainCanvasAudioManager Instance;

        /// <summary>
        /// Needs at least two entries, since the callbacks index 0 and 1 directly.
        /// </summary>
        public AudioSource[] audioSources;

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                // A later duplicate destroys its whole GameObject, so the first instance keeps the
                // static reference.
                Destroy(this.gameObject);
            }
        }

        public void StartPlayAudio(AudioSource _audioSource)
        {
            _audioSource.Play();
        }

        public void StopPlayAudio(AudioSource _audioSource)
        {
            _audioSource.Stop();
        }

        public void StopPlayAllAudios()
        {
            foreach(AudioSource audioSource in audioSources)
            {
                audioSource.Stop();
            }
        }

        public override void OnJoinedLobby()
        {
            StopPlayAllAudios();
            StartPlayAudio(audioSources[1]);
        }

        public override void OnDisconnectedFromPhoton()
        {
            StopPlayAllAudios();
            StartPlayAudio(audioSources[0]);
        }
    }
}
