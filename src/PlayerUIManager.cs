/*
 * Drives the owning player's in-match HUD, pause menu and scoreboard, and declares a win when
 * players or bots leave. Each frame the owner reads Pause and Tab while alive. Pause toggles the
 * options panel with controls and cursor. Holding Tab swaps the runtime panels for the results
 * canvas. objsUI and objsUIMobile are groups of GameObjects switched together, by index or by
 * name. VerifyWinners checks five seconds after a departure whether the local side has no
 * opponents left.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class PlayerUIManager : Photon.PunBehaviour
    {

        #region VARIABLES
        // Singleton
        public static PlayerUIManager Instance;

        [SerializeField]
        private Text ResumeOptionButton_Text;
        [SerializeField]
        private Text ResumeOptionButton_TextHighlighted;
        [SerializeField]
        private Text LeaveMatchButton_Text;
        [SerializeField]
        private Text LeaveMatchButton_TextHighlighted;
        [SerializeField]
        private Text CameraSpeedTitle_Text;
        [SerializeField]
        private Text EffectsVolume_Text;

        [SerializeField]
        public GameObject[] objsUI;
        [SerializeField]
        public GameObject[] objsUIMobile;
        [SerializeField]
        private PlayerSetup playerSetup;
        [SerializeField]
        private BattleUpdatesLayoutGroup battleUpdatesLayoutGroup;

        [SerializeField]
        private PlayerHealth playerHealth;

        #endregion

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            this.LanguageSetup();
        }

        void Update()
        {
            // The component also runs on remote characters, so input is read on the owner's copy
            // only.
            if (!photonView.isMine)
            {
                return;
            }

            CheckInputs();
        }

        #region MY_METHODS

        // Method to control the menu activation
        private void CheckInputs()
        {
            // On press the Pause key
            if (Input.GetButtonUp("Pause") && playerHealth.health > 0)
            {
                // Like both Tab checks, this requires health above 0, so a dead player, whose UI
                // and cursor DoAfterDead already flipped, cannot toggle them back.
                ShowOrHideOptionsPanelMenu();
            }

            // On press Tab, active the BattleResultsPanel
            if (Input.GetButtonDown("Tab") && playerHealth.health > 0)
            {
                // Tab down hides the first two runtime panels and shows the results canvas, and
                // Tab up reverses both, so the scoreboard shows only while the key is held.
                SetActive_RuntimePanels(false);
                MainCanvasManager.Instance.SetActiveMenus(true);
                MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.BattleResultsCanvas]);
                BattleResultsInfoPanel.Instance.battleResultsMessageText.gameObject.SetActive(false);
            }
            if (Input.GetButtonUp("Tab") && playerHealth.health > 0)
            {
                // Disable the BattleResultsPanel
                SetActive_RuntimePanels(true);
                MainCanvasManager.Instance.SetActiveMenus(false);
                BattleResultsInfoPanel.Instance.battleResultsMessageText.gameObject.SetActive(true);
            }
        }

        public void ShowOrHideOptionsPanelMenu()
        {
            // Every step toggles, so two calls restore the starting state. The options panel's
            // resume button runs the same four toggles.
            playerSetup.PowerOnOffComponents();
            this.PowerOnOffUI();
            MouseControl.MouseLocked = !MouseControl.MouseLocked;
            MouseControl.MouseVisible = !MouseControl.MouseVisible;
        }

        private void SetActive_RuntimePanels(bool active)
        {
            // Needs at least two entries in objsUI and, on mobile, one in objsUIMobile.
            objsUI[0].SetActive(active);
            objsUI[1].SetActive(active);
            if (GameSettings.Instance.gameForMobiles)
            {
                objsUIMobile[0].SetActive(active);
            }
        }

        public void SetActiveUI(bool active)
        {
            foreach (GameObject g in objsUI)
            {
                g.SetActive(active);
            }
            if (GameSettings.Instance.gameForMobiles)
            {
                foreach (GameObject g in objsUIMobile)
                {
                    g.SetActive(active);
                }
            }
        }

        public void PowerOnOffUI()
        {
            foreach (GameObject g in objsUI)
            {
                // Each object flips from its own current state, unlike SetActiveUI, which forces
                // one state on all.
                g.SetActive(!g.activeSelf);
            }

            if (GameSettings.Instance.gameForMobiles)
            {
                foreach (GameObject g in objsUIMobile)
                {
                    g.SetActive(!g.activeSelf);
                }
            }
        }

        public void SetActiveInJustOneByPosInArray(bool active, int position)
        {
            // position must be a valid index into objsUI, or the access throws.
            objsUI[position].SetActive(active);
        }

        public void PowerOnOffInJustOneByPosInArray(int position
    )
        {
            objsUI[position].SetActive(!objsUI[position].activeSelf);
        }

        public void SetActiveInJustOneByName(bool active, string menuName)
        {
            // Every object with that exact name is switched, not just the first.
            foreach (GameObject g in objsUI)
            {
                if (g.name == menuName)
                {
                    g.SetActive(active);
                }
            }
        }

        public void newBattleUpdate(string _updateText)
        {
            battleUpdatesLayoutGroup.SetNewUpdate(_updateText);
        }

        #endregion
        #region PHOTON_CALLBACK_METHODS

        public override void OnPhotonPlayerDisconnected(PhotonPlayer other)
        {
            // Only the owning character runs the check, so each client verifies for its local
            // player.
            if (!photonView.isMine)
            {
                return;
            }

            if (!GameSettings.Instance.soloBattle)
            {
                PlayerLayoutGroupTwoTeams.Instance.OnPhotonPlayerDisconnected(other);
            }
            StartCoroutine(VerifyWinners());
        }

        public void OnBOTPlayerDisconnected()
        {
            StartCoroutine(VerifyWinners());
        }

        public IEnumerator VerifyWinners()
        {
            // The check uses the player list, bot count and team counts as they stand five seconds
            // after the departure.
            yield return new WaitForSeconds(5f);

            if (GameSettings.Instance.soloBattle)
            {
                // A solo win needs the local player alone with no bots, e.g. playerList length 1
                // and botsInGame 0.
                if(PhotonNetwork.playerList.Length <= 1 && PlayerNetwork.Instance.botsInGame < 1)
                {
                    GameSettings.Instance.playerWinMatch = true;
                    newBattleUpdate(GameWords.Instance.var_35_BattleResultsMessage02Text);
                    BattleResultsInfoPanel.Instance.SetBattleResultsMessageText(GameWords.Instance.var_35_BattleResultsMessage02Text);
                    GameManager.Instance.OnClick_LeaveMatch();
                }
            }
            else
            {
                string photonNetworkPlayerTeam;
                photonNetworkPlayerTeam = PlayerLayoutGroupTwoTeams.Instance.CheckTeam(PhotonNetwork.player);
                // Each team checks the other team's count, and teams are matched by the literal
                // strings "Team A" and "Team B", so any other team value never wins here.
                if (photonNetworkPlayerTeam == "Team A" && PlayerLayoutGroupTwoTeams.Instance.CheckPlayersTeamB() <=0)
                {
                    GameSettings.Instance.playerWinMatch = true;
                    newBattleUpdate(GameWords.Instance.var_36_BattleResultsMessage03Text);
                    BattleResultsInfoPanel.Instance.SetBattleResultsMessageText(GameWords.Instance.var_36_BattleResultsMessage03Text);
                    GameManager.Instance.OnClick_LeaveMatch();
                }
                if (photonNetworkPlayerTeam == "Team B" && PlayerLayoutGroupTwoTeams.Instance.CheckPlayersTeamA() <= 0)
                {
                    GameSettings.Instance.playerWinMatch = true;
                    newBattleUpdate(GameWords.Instance.var_36_BattleResultsMessage03Text);
                    BattleResultsInfoPanel.Instance.SetBattleResultsMessageText(GameWords.Instance.var_36_BattleResultsMessage03Text);
                    GameManager.Instance.OnClick_LeaveMatch();
                }
            }
        }

        public void LanguageSetup()
        {
            // Normal and highlighted texts get the same string. This runs from Start, so GameWords
            // must be ready by then.
            this.ResumeOptionButton_Text.text = GameWords.Instance.var_50_ResumeButtonText;
            this.ResumeOptionButton_TextHighlighted.text = GameWords.Instance.var_50_ResumeButtonText;
            this.LeaveMatchButton_Text.text = GameWords.Instance.var_51_LeaveMatchButtonText;
            this.LeaveMatchButton_TextHighlighted.text = GameWords.Instance.var_51_LeaveMatchButtonText;
            this.CameraSpeedTitle_Text.text = GameWords.Instance.var_72_CameraSpeedTitleText;
            this.EffectsVolume_Text.text = GameWords.Instance.var_75_EffectsVolumeText;
        }
        #endregion

    }
}
