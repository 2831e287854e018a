/*
 * Holds a character's health and reacts to changes pushed over Photon. NewHealth sends
 * RPC_NewHealth to the target player. That player plays a hit reaction when health drops,
 * refreshes the HUD bar, and at zero starts the death sequence. The death sequence broadcasts a
 * kill message to every client and switches off the player's controls, UI and cursor capture.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon;

namespace Com.Teltara.MagicaeMundi
{
    public class PlayerHealth : PunBehaviour
    {
        #region VARIABLES

         [SerializeField]
         private float MaxHealth;

        // Current player health
        [SerializeField]
        public float health;

        public float GetMaxHealth()
        {
            return MaxHealth;
        }

        private bool isShielded;

        // Component to control animations
        [SerializeField]
        private Animator anim;

        // Object that represent the life on the HUD
        [SerializeField]
        private Image health_Img;

        // Component used to send the health RPCs
        private PhotonView PhotonView;

        [SerializeField]
        private PlayerUIManager playerUIManager;

        [SerializeField]
        private PlayerSetup playerSetup;

        [SerializeField]
        private AimBehaviourBasic aimBehaviourBasic;

        #endregion

        // Called on the script's first execution
        void Awake()
        {
            UpdateHealthIcon();
            PhotonView = GetComponent<PhotonView>();
        }

        private void UpdateHealthIcon()
        {
            // The bar shows the ratio, e.g. 40 of 100 fills 0.4 of the image.
            health_Img.fillAmount = health / MaxHealth;
        }

        public void NewHealth(PhotonPlayer photonPlayer, PhotonView powerOwnerPhotonView, float health)
        {
            // Sent only to the given player, with the attacker's view ID so a resulting death can
            // be credited.
            PhotonView.RPC("RPC_NewHealth", photonPlayer, health, powerOwnerPhotonView.viewID);
        }

        [PunRPC]
        private void RPC_NewHealth (float _health, int powerOwnerPhotonViewID)
        {
            // Compared before assignment, so a drop from 80 to 55 starts a hit reaction with 25
            // damage. A character already marked dead plays no hit reaction.
            if (health > _health && !anim.GetBool("Death"))
            {
                Start_PlayerHitted(health - _health);
            }

            health = _health;
            UpdateHealthIcon();

            // StartDead sets the Death bool, so later damage RPCs arriving at or below zero do not
            // repeat the death sequence.
            if (health <= 0f && !anim.GetBool("Death"))
            {
                StartDead(powerOwnerPhotonViewID);
            }
        }

        public void StartDead(int _powerOwnerPhotonViewID)
        {
            // Attack and movement parameters are cleared before Death is set, so no stale values
            // remain on the animator.
            anim.SetFloat("Death", 0f);
            anim.SetFloat("Attack", 0f);
            anim.SetFloat("H", 0f);
            anim.SetFloat("V", 0f);
            anim.SetBool("Death", true);

            // Broadcast to every client so each updates its results table and kill feed.
            PhotonView.RPC("RPC_NewBattleUpdate", PhotonTargets.All, _powerOwnerPhotonViewID, PhotonView.owner);
            
            DoAfterDead();
        }

        public void DoAfterDead()
        {
            print("DO AFTER DEAD");
            aimBehaviourBasic.StartCoroutine(aimBehaviourBasic.ToggleAimOff());
            playerUIManager.SetActiveUI(false);
            playerSetup.ActiveComponents(false);
            // These toggle rather than set, so the cursor is freed only if it was locked and
            // hidden at the moment of death.
            MouseControl.MouseLocked = !MouseControl.MouseLocked;
            MouseControl.MouseVisible = !MouseControl.MouseVisible;
        }

        [PunRPC]
        private void RPC_NewBattleUpdate(int _powerOwnerPhotonViewID, PhotonPlayer _photonPlayer)
        {
            string _powerOwnerPhotonPlayerName;
            PhotonView powerOwnerPhotonView = PhotonView.Find(_powerOwnerPhotonViewID);
            // A view with an owner is credited as a player. Otherwise the kill is credited as a
            // bot and shown with the robot label.
            if (powerOwnerPhotonView != null && powerOwnerPhotonView.owner != null)
            {
                _powerOwnerPhotonPlayerName = powerOwnerPhotonView.owner.NickName;
                BattleResultsInfoLayoultGroup.Instance.UpdateOneBattleResultInfo(powerOwnerPhotonView.owner, 1);
            }
            else
            {
                _powerOwnerPhotonPlayerName = GameWords.Instance.var_86_RobotText;
                BattleResultsInfoLayoultGroup.Instance.UpdateOneBOTBattleResultInfo(powerOwnerPhotonView, 1);
            }
            // Posted through the local player's UI manager, found via GameSettings, rather than
            // this character's.
            GameSettings.Instance.characterInstance.GetComponent<PlayerUIManager>().newBattleUpdate(GameWords.Instance.var_46_PlayerKilledOther02Text + " " + _powerOwnerPhotonPlayerName + "   " + GameWords.Instance.var_45_PlayerKilledOtherText + "   " + GameWords.Instance.var_46_PlayerKilledOther02Text + " " + _photonPlayer.NickName);
        }

        // Method that leaves the current room
        public void DoIfDeath()
        {
            PhotonNetwork.LeaveRoom(true);
        }


        private void Start_PlayerHitted(float damageValue)
        {
            // The cast truncates, e.g. 12.7 becomes 12. End_PlayerHitted later resets the value to
            // 0 and re-enables the components.
            anim.SetInteger("Damage Received", (int) damageValue);

            playerSetup.ActiveComponents(false);
        }

        // Method to control the animation of been hitted
        public void End_PlayerHitted()
        {
            anim.SetInteger("Damage Received", 0);
            playerSetup.ActiveComponents(true);
        }
    }
}
