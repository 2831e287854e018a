/*
 * Applies sword hits while swordDamageIsActive is on. On trigger entry it sorts the collider by
 * tag into players, summoned fighters or bots, and routes each to its own health component. It
 * then plays a random hit clip and spawns the hit effect. Colliders without a PhotonView are
 * ignored, and for player and bot tags the object holding powerOwnerPhotonView is skipped.
 */
using UnityEngine;
using Photon;

namespace Com.Teltara.MagicaeMundi
{
    public class SwordCheckCollision : Photon.PunBehaviour
    {
        private PlayerHealth enemyHealth;

        public float damageCount = 10f;

        public PhotonView powerOwnerPhotonView;

        [SerializeField]
        private GameObject hitEffect;

        [SerializeField]
        private AudioClip[] hitAudio;

        public AudioSource weaponAudioSource;

        public bool swordDamageIsActive;


        void OnTriggerEnter(Collider c)
        {
            if (swordDamageIsActive == false) { return; }

            if (c.GetComponent<PhotonView>() == null) { return; }

            // Tag decides routing; a collider with none of these tags gets no damage, sound or
            // effect.
            if (c.tag == "Player" || c.tag == "Enemy")
            {
                if (c.GetComponent<PhotonView>() == powerOwnerPhotonView) { return; }

                DealDamage_Player(c);
                return;
            }

            if (c.tag == "Invocation")
            {
                DealDamage_Invocation(c);
                return;
            }

            if (c.tag == "BOT_Player" || c.tag == "BOT_Enemy")
            {
                if (c.GetComponent<PhotonView>() == powerOwnerPhotonView) { return; }

                DealDamage_BOT(c);
                return;
            }
        }


        void DealDamage_Player(Collider c)
        {
            // Only the master client applies player damage, so one hit is not counted once per
            // client; the sound and effect still play on every client.
            if (PhotonNetwork.isMasterClient)
            {
                PlayerManager.Instance.DecreaseHealth(c, powerOwnerPhotonView, damageCount);
            }

            PlayHitAudio();
            InstantiateHitEffect();
        }

        void DealDamage_Invocation(Collider c)
        {
            InvocationHealth _invocationHealth = c.GetComponent<InvocationHealth>();
            // Invocation damage goes through its RPC to all clients, with no owner check for this
            // tag.
            _invocationHealth.DecreaseHealth(damageCount);

            PlayHitAudio();
            InstantiateHitEffect();
        }

        void DealDamage_BOT(Collider c)
        {
            BOTHealth _botHealth = c.GetComponent<BOTHealth>();
            // Damage is passed as a negative change together with the attacker's view.
            _botHealth.ModifyHealth(-damageCount, powerOwnerPhotonView);


            PlayHitAudio();
            InstantiateHitEffect();
        }


        void PlayHitAudio()
        {
            // An empty clip array or a missing audio source skips the sound.
            if (hitAudio.Length > 0 && weaponAudioSource != null)
            {
                AudioClip clip = hitAudio[Random.Range(0, hitAudio.Length)];

                weaponAudioSource.clip = clip;
                weaponAudioSource.Play();
            }
        }

        void InstantiateHitEffect()
        {
            if (hitEffect != null)
            {
                Instantiate(hitEffect, this.transform.position, Quaternion.identity);
            }
        }
    }
}
