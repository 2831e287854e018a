/*
 * Keeps a per-room list of health records, one per Photon player, and applies healing and damage
 * to them. Each client updates its own list, but only the master client forwards the resulting
 * health to the hit player's PlayerHealth.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    public class PlayerManager : Photon.PunBehaviour
    {
        #region VARIABLES

        public static PlayerManager Instance;

        // List of PlayerStats instances
        private List<PlayerStats> PlayerStats = new List<PlayerStats>();

        private PlayerHealth playerHealth;

        #endregion

        #region UNITY

        void Awake()
        {
            Instance = this;
        }

        #endregion

        #region MY_METHODS

        public void AddPlayerStats(PhotonPlayer photonPlayer)
        {
            // Duplicates are ignored, so adding a listed player again keeps their current health.
            if (PlayerStats.FindIndex(x => x.PhotonPlayer == photonPlayer) == -1)
            {
                PlayerStats.Add(new PlayerStats(photonPlayer, GameSettings.Instance.defaultMaxHealthCharacters));
            }
        }

        public void IncreaseHealth(Collider other, PhotonView powerOwnerPhotonView, float healingValue)
        {
            PhotonPlayer photonPlayer = other.GetComponent<PhotonView>().owner;
            playerHealth = other.GetComponent<PlayerHealth>();
            // A player never added through AddPlayerStats is skipped without effect.
            int playerHealthIndex = PlayerStats.FindIndex(x => x.PhotonPlayer == photonPlayer);
            if (playerHealthIndex != -1)
            {
                PlayerStats playerStat = PlayerStats[playerHealthIndex];
                playerStat.Health += healingValue;
                if (PhotonNetwork.isMasterClient)
                {
                    playerHealth.NewHealth(photonPlayer, powerOwnerPhotonView, playerStat.Health);
                }
            }
        }

        public void DecreaseHealth(Collider other, PhotonView powerOwnerPhotonView, float damageValue)
        {
            PhotonPlayer photonPlayer = other.GetComponent<PhotonView>().owner;
            playerHealth = other.GetComponent<PlayerHealth>();
            int playerHealthIndex = PlayerStats.FindIndex(x => x.PhotonPlayer == photonPlayer);
            if (playerHealthIndex != -1)
            {
                PlayerStats playerStat = PlayerStats[playerHealthIndex];
                // Nothing clamps the value, e.g. 10 minus 25 gives -15, which PlayerHealth treats
                // as a death.
                playerStat.Health -= damageValue;
                if (PhotonNetwork.isMasterClient)
                {
                    playerHealth.NewHealth(photonPlayer, powerOwnerPhotonView, playerStat.Health);
                }
            }
        }

        #endregion

        #region PHOTON_CALLBACK_METHODS

        public override void OnLeftRoom()
        {
            // The list starts empty in the next room and is filled again through PlayerNetwork's
            // load handshake.
            PlayerStats.Clear();
        }
        #endregion
    }
}
