/*
 * Configures a spawned character according to who owns it. Copies owned by others lose their
 * cameras, and the owner's copy is tagged and layered as Player and shows mobile buttons when
 * enabled. In solo battles other characters become Enemy. In team battles their minimap icon, name
 * and layer depend on whether they share the local player's team.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class PlayerSetup : Photon.MonoBehaviour
    {
        #region VARIABLES
        private Camera playerCam;
        private Camera uiCamera;
        public MonoBehaviour[] componentsForDisable;
        [SerializeField]
            private Text PlayerName;
        [SerializeField]
            private GameObject[] playerMiniMapIcons;
        public GameObject mobileButtons;
        #endregion

        #region UNITY
        void Awake()
        {
            // transform.Find with a plain name searches direct children, so both cameras must be
            // children with these exact names.
            playerCam = transform.Find("Third Person View").GetComponent<Camera>();
            uiCamera = transform.Find("UI Camera").GetComponent<Camera>();
            // The connection check means that offline every camera stays active.
            DisableComponentsIsNotMine();

            if (photonView.isMine)
            {
                gameObject.tag = "Player";
                gameObject.layer = LayerMask.NameToLayer("Player");

                ConfigureMobileButtons();

            } else if(GameSettings.Instance.soloBattle)
            {
                gameObject.layer = LayerMask.NameToLayer("Enemy");
                gameObject.tag = "Enemy";
            }

                // All icons are hidden first, then index 1 is shown for a teammate and index 2 for
                // an enemy.
                if (!GameSettings.Instance.soloBattle && !photonView.isMine)
                {
                    foreach (GameObject g in playerMiniMapIcons)
                    {
                        g.SetActive(false);
                    }
                    string photonNetworkPlayerTeam;
                    string playerInstantiatedTeam;
                    photonNetworkPlayerTeam = PlayerLayoutGroupTwoTeams.Instance.CheckTeam(PhotonNetwork.player);
                playerInstantiatedTeam = PlayerLayoutGroupTwoTeams.Instance.CheckTeam(gameObject.GetPhotonView().owner);
                    if (photonNetworkPlayerTeam == playerInstantiatedTeam)
                    {
                        this.PlayerName.text = gameObject.GetPhotonView().owner.NickName;
                        playerMiniMapIcons[1].SetActive(true);
                        // Teammates move to the Player layer but keep their tag, and only
                        // teammates get a name label.
                        gameObject.layer = LayerMask.NameToLayer("Player");
                    }
                    else
                    {
                        playerMiniMapIcons[2].SetActive(true);
                        gameObject.layer = LayerMask.NameToLayer("Enemy");
                        gameObject.tag = "Enemy";
                    }
                }
        }
        #endregion

        #region MY_METHODS

        private void DisableComponentsIsNotMine()
        {
            if (!photonView.isMine && PhotonNetwork.connected)
            {
                playerCam.gameObject.SetActive(false);
                uiCamera.gameObject.SetActive(false);
            }
        }

        public void ActiveComponents(bool active)
        {
            foreach (MonoBehaviour c in componentsForDisable)
            {
                c.enabled = active;
            }
        }

        /// <summary>
        /// Flips each script on its own, so a partly disabled list stays mixed. ActiveComponents
        /// forces a single state instead.
        /// </summary>
        public void PowerOnOffComponents()
        {
            foreach (MonoBehaviour c in componentsForDisable)
            {
                c.enabled = !c.enabled;
            }
        }

        public bool CheckLocalPlayer()
        {
            if (photonView.isMine) { return true; }
            else { return false; }
        }

        private void ConfigureMobileButtons()
        {
            if (GameSettings.Instance.gameForMobiles)
            {
                mobileButtons.SetActive(true);
            }
        }
        #endregion
    }
}
