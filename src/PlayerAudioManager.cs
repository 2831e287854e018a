/*
 * Plays footstep, weapon and grunt sounds for a character on three separate audio sources. The
 * ground type is the name of the layer of the last object the character collided with. The
 * footstep methods pick a random clip from the array that matches that name. Footstep and swoosh
 * playback are public entry points, while the grunt methods are private.
 */
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    public class PlayerAudioManager : MonoBehaviour
    {
        #region VARIABLES

        // Where the player's steps are played
        [SerializeField]
        private AudioSource stepAudioSource;

        // Where the player's weapon audios are played
        [SerializeField]
        private AudioSource weaponAudioSource;

        // Where the player's main audios are played
        [SerializeField]
        private AudioSource mainAudioSource;

        // Arrrays with tree types of audios
        [SerializeField]
        private AudioClip[] playerFootStepAudios_Grass;

        [SerializeField]
        private AudioClip[] playerFootStepAudios_Water;

        [SerializeField]
        private AudioClip[] playerFootStepAudios_Sand;

        // The weapon swoosh audio
        [SerializeField]
        private AudioClip weaponSwoosh_AudioClip;

        // The audios for when the palyer is hitted
        [SerializeField]
        private AudioClip[] playerHittedGrunts;

        // The audios for when the palyer is performing an attack
        [SerializeField]
        private AudioClip[] playerAttackingGrunts;

        // The audios for when the palyer is activating yours shield
        [SerializeField]
        private AudioClip[] dodgeGrunts;

        // == Atributes ==
        string terrainType;

        #endregion

        #region MAIN_METHODS

        /// <summary>
        /// Same dispatch as Play_FootStepAudio. A layer name matching no branch, or a terrainType
        /// still null before any collision, plays nothing, and the Snow branch has no body, so snow
        /// is silent too.
        /// </summary>
        public void PlayerFootJumpAudio()
        {
            if (terrainType == "Grass")
            {
                Play_FootStepGrass();
            }
            else if (terrainType == "Snow")
            {
            }
            else if (terrainType == "Water")
            {
                Play_FootStepWater();
            }
            else if (terrainType == "Sand")
            {
                Play_FootStepSand();
            }
        }

        public void Play_FootStepAudio()
        {
            if (terrainType == "Grass")
            {
                Play_FootStepGrass();
            }
            else if (terrainType == "Snow")
            {
            }
            else if (terrainType == "Water")
            {
                Play_FootStepWater();
            }
            else if (terrainType == "Sand")
            {
                Play_FootStepSand();
            }
        }

        /// <summary>
        /// Random.Range with int arguments excludes the upper bound, so a 4-clip array yields
        /// indices 0 to 3. Setting a new clip and calling Play restarts the step source, cutting
        /// off a step still sounding.
        /// </summary>
        private void Play_FootStepGrass()
        {
            stepAudioSource.clip = playerFootStepAudios_Grass[Random.Range(0, playerFootStepAudios_Grass.Length)];
            stepAudioSource.Play();
        }

        private void Play_FootStepWater()
        {
            stepAudioSource.clip = playerFootStepAudios_Water[Random.Range(0, playerFootStepAudios_Water.Length)];
            stepAudioSource.Play();
        }

        private void Play_FootStepSand()
        {
            stepAudioSource.clip = playerFootStepAudios_Sand[Random.Range(0, playerFootStepAudios_Sand.Length)];
            stepAudioSource.Play();
        }

        /// <summary>
        /// Returns early on an empty array, so a character with no hit grunts assigned stays
        /// silent. The main source is shared with attack and dodge grunts, so a new grunt stops the
        /// one before it.
        /// </summary>
        private void Play_HittedGruntAudio()
        {
            if (playerHittedGrunts.Length == 0)
            {
                return;
            }
            mainAudioSource.clip = playerHittedGrunts[Random.Range(0, playerHittedGrunts.Length)];
            mainAudioSource.Play();
        }

        private void Play_AttackingGruntAudio()
        {
            if (playerAttackingGrunts.Length == 0)
            {
                return;
            }
            mainAudioSource.clip = playerAttackingGrunts[Random.Range(0, playerAttackingGrunts.Length)];
            mainAudioSource.Play();
        }

        private void Play_DodgeGruntAudio()
        {
            if (dodgeGrunts.Length == 0)
            {
                return;
            }
            mainAudioSource.clip = dodgeGrunts[Random.Range(0, dodgeGrunts.Length)];
            mainAudioSource.Play();
        }

        /// <summary>
        /// Any collision, not only with ground, overwrites terrainType. Touching an object on
        /// another layer switches the footstep set until the next collision.
        /// </summary>
        void OnCollisionEnter(Collision _collision)
        {
            terrainType = LayerMask.LayerToName(_collision.gameObject.layer);
        }

        /// <summary>
        /// Plays on its own source, so a swoosh does not interrupt steps or grunts.
        /// </summary>
        public void Play_WeaponSwooshAudio()
        {
            weaponAudioSource.clip = weaponSwoosh_AudioClip;
            weaponAudioSource.Play();
        }
        #endregion
    }
}
