/*
 * Keeps a bot's health on the client that calls ModifyHealth and mirrors it to the other clients.
 * Healing is capped at MaxHealth, damage sets the stagger parameter, and reaching zero starts
 * death. Death schedules the object's destruction and broadcasts RPC_NewBattleUpdate, which
 * credits the killer and posts a kill message. The "Dead" and "Damage Received" Animator
 * parameters are what the bot controller reads.
 */
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    public class BOTHealth : Photon.PunBehaviour
    {
        [SerializeField]
        private float health;

        /// <summary>
        /// Start copies this into health, so every bot begins at 100.
        /// </summary>
        private float healthTotal = 100.0f;

        [SerializeField]
        private Animator anim;

        [SerializeField]
        private PhotonView _photonView;


        void Start()
        {
            health = healthTotal;
        }

        public float CurrentHealth
        {
            get
            {
                return health;
            }
        }

        public float MaxHealth
        {
            get
            {
                return healthTotal;
            }
        }

        /// <summary>
        /// A positive value heals and a negative one damages. For example, health 30 with value -50
        /// sets the stagger to 50; then 30 - 50 is at most 0, so health becomes 0 and death starts.
        /// </summary>
        public void ModifyHealth(float value, PhotonView _powerOwnerPhotonView)
        {
            if (anim.GetBool("Dead"))
            {
                return;
            }

            // Sum Life a health summed up is MORE than Max
            if (health + value > MaxHealth)
            {
                // Healing past the cap, such as 90 + 20, sets health to 100 and syncs it without
                // running the damage checks.
                health = MaxHealth;
                _photonView.RPC("RPC_SyncHealth", PhotonTargets.Others, health);
                return;
            }

            // * RECEIVE DAMAGE!
            if (health + value < health && !anim.GetBool("Dead"))
            {
                // The cast to int drops fractions, so damage below 1 leaves "Damage Received" at 0
                // and causes no stagger.
                Start_PlayerHitted(value * -1);
            }

            if (health + value <= 0)
            {
                health = 0;
                StartDeath(_powerOwnerPhotonView);
            }
            else
            {
                health += value;
            }

            // Other clients overwrite their own value through RPC_SyncHealth.
            _photonView.RPC("RPC_SyncHealth", PhotonTargets.Others, health);
        }

        [PunRPC]
        void RPC_SyncHealth(float _health)
        {
            health = _health;
        }

        void StartDeath(PhotonView _powerOwnerPhotonView)
        {
            anim.SetBool("Dead", true);
            // The object is destroyed 5 seconds later, and the kill RPC goes to every client, this
            // one included.
            Destroy(gameObject, 5.0f);

            _photonView.RPC("RPC_NewBattleUpdate", PhotonTargets.All, _powerOwnerPhotonView.viewID);
        }

        #region MESSAGES
        /// <summary>
        /// Runs on every client. If the killer's view has an owner, that player is credited;
        /// otherwise the robot entry is credited. A kill line is then posted to the local player's
        /// UI.
        /// </summary>
        [PunRPC]
        void RPC_NewBattleUpdate(int _powerOwnerPhotonViewID)
        {
            string _winnerPlayerName;
            
            PhotonView powerOwnerPhotonView = PhotonView.Find(_powerOwnerPhotonViewID);  

            if(powerOwnerPhotonView != null && powerOwnerPhotonView.owner != null)
            {
                // * GRAB POWER OWNER NICKNAME
                _winnerPlayerName = powerOwnerPhotonView.owner.NickName;

                // * UPDATE WHO KILLED THE PLAYER
                BattleResultsInfoLayoultGroup.Instance.UpdateOneBattleResultInfo(powerOwnerPhotonView.owner, 1);
            }
            else
            {
                _winnerPlayerName = GameWords.Instance.var_86_RobotText;
                BattleResultsInfoLayoultGroup.Instance.UpdateOneBOTBattleResultInfo(powerOwnerPhotonView, 1);
            }            

            // * UPDATE PLAYER BATTLE UPDATE
            GameSettings.Instance.characterInstance.GetComponent<PlayerUIManager>().newBattleUpdate(GameWords.Instance.var_46_PlayerKilledOther02Text + " " +  _winnerPlayerName 
                + "   " + GameWords.Instance.var_45_PlayerKilledOtherText + "   " + GameWords.Instance.var_46_PlayerKilledOther02Text + " " + GameWords.Instance.var_86_RobotText);

            return;
        }
            #endregion

            void Start_PlayerHitted(float damageValue)
        {
            anim.SetInteger("Damage Received", (int)damageValue);
        }

        /// <summary>
        /// Clears the stagger so the controller's Update goes back to MoveAndAttack.
        /// </summary>
        public void End_PlayerHitted()
        {
            anim.SetInteger("Damage Received", 0);
        }

        /// <summary>
        /// Lowers the bot count in PlayerNetwork and tells the local player's UI.
        /// </summary>
        public void OnDeath()
        {
            PlayerNetwork.Instance.botsInGame--;

            GameSettings.Instance.characterInstance.GetComponent<PlayerUIManager>().OnBOTPlayerDisconnected();
        }
    }
}
