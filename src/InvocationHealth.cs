/*
 * Keeps a summoned fighter's health in step across clients. Damage requests go out as an RPC to
 * all clients, and each client subtracts the damage, updates the fill image, or starts death at
 * zero.
 */
using Photon;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class InvocationHealth : Photon.PunBehaviour, IPunObservable
    {
        [SerializeField]
        private float healthTotal = 100f;
        [SerializeField]
        private float health;

        [SerializeField]
        private Image health_Img;

        [SerializeField]
        private Animator anim;

        [SerializeField]
        private GameObject healthBarCanvas;

        [SerializeField]
        private PhotonView _photonView;

        // Use this for initialization
        void Start()
        {
            health = healthTotal;
            UpdateImage();
        }

        public float CurrentHealth { get => health; set => health = value; }

        public void DecreaseHealth(float value)
        {
            _photonView.RPC("RPC_DecreaseHealth", PhotonTargets.All, value);
        }

        [PunRPC]
        void RPC_DecreaseHealth(float value)
        {
            // Ignores NaN, negative amounts and hits on an already dead fighter, so damage cannot
            // heal it or kill it twice.
            if (float.IsNaN(value) || value < 0f || anim.GetBool("Dead"))
            {
                return;
            }

            // Damage that would reach zero or below clamps health to 0; for example, 100 health
            // and 120 damage gives 0 and starts death.
            if (health - value <= 0f)
            {
                health = 0f;
                StartDeath();
            }
            else
            {
                health -= value;
                UpdateImage();
            }
        }

        void UpdateImage()
        {
            health_Img.fillAmount = health / healthTotal;
        }


        void IPunObservable.OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
        {
            if (stream.isWriting)
            {

            }
        }

        void StartDeath()
        {
            anim.SetBool("Dead", true);
            healthBarCanvas.SetActive(false);
            // The body stays for 15 seconds after the Dead flag is set, then the object is
            // destroyed.
            Destroy(this.gameObject, 15f);
        }
    }
}
