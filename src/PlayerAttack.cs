/*
 * Starts attack animations for the locally owned character. Input comes from Fire1 on desktop or
 * from InputFire on mobile, using the power picked in the power bar and marking that power as
 * spent.
 */
using Photon;

using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class PlayerAttack : PunBehaviour
    {
        #region VARIABLES
        private Animator anim;

        private bool aimBool;

        [SerializeField]
        private PowerBarController powerBarController;

        private int currentSelectedPower;

        public Collider damageTestCollider;

        #endregion

        #region UNITY

        void Awake()
        {
            anim = GetComponent<Animator>();
        }

        void Update()
        {
            // Remote copies are skipped, so only the owner's input triggers attacks.
            if (!photonView.isMine) { return; }

            if (!anim.GetBool("Death"))
            {
                CheckInput();
            }
        }
        #endregion

        private void CheckInput()
        {
            if (GameSettings.Instance.gameForMobiles)
            {
                return;
            }

            if (Input.GetButton("Fire1"))
            {
                Fire();
            }
        }

        public void InputFire()
        {
            Fire();
        }

        /// <summary>
        /// Every press sets the entry to 1, so while Fire1 is held the animation starts only on the
        /// first frame until that entry is reset elsewhere. Attack gets slot index plus one, e.g.
        /// slot 2 gives 3, which keeps 0, set by End_Power, meaning no attack.
        /// </summary>
        private void Fire()
        {
            currentSelectedPower = powerBarController.buttonSelected;

            if (powerBarController.fadeImages[currentSelectedPower] != 1)
            {
                anim.SetFloat("Attack", currentSelectedPower + 1);
            }

            powerBarController.fadeImages[currentSelectedPower] = 1;
        }

        public void End_Power()
        {
            anim.SetFloat("Attack", 0f);
        }
    }
}
