/*
 * Shows one human player's results row. It has localized name and kill labels, a kill count that
 * only grows, and a ping label read from the player's "Ping" custom property while in a room.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class BattleResultsInfoListing : MonoBehaviour
    {
        public PhotonPlayer PhotonPlayer;

        [SerializeField]
        private Text _playerNameText;

        [SerializeField]
        private Text playerKillsText;

        [SerializeField]
        private Text playerPing;

        private int kills;

        private Text PlayerNameText { get => _playerNameText; }

        public void SetPlayerNameText(string text)
        {
            this.PlayerNameText.text = GameWords.Instance.var_37_BattleResultsPlayerName +" "+ text;
        }

        public void SetPlayerKillsText(int _kills)
        {
            // Cumulative, so callers pass the increase; 0 just redraws the current total.
            this.kills += _kills;
            this.playerKillsText.text = GameWords.Instance.var_38_BattleResultsPlayerKills + " " + this.kills;
        }

        public IEnumerator C_ShowPing()
        {
            while (PhotonNetwork.inRoom)
            {
                // Refreshes once per second; when the room is left the loop ends and the label
                // shows dashes.
                int pingValue = (int)this.PhotonPlayer.CustomProperties["Ping"];
                this.playerPing.text = pingValue.ToString();
                yield return new WaitForSeconds(1f);
            }

            playerPing.text = "---";
        }

        void OnEnable()
        {
            // The coroutine needs a player to read from, so it starts only when one is already
            // assigned at enable time.
            if (this.PhotonPlayer != null)
            {
                this.StartCoroutine(this.C_ShowPing());
            }
        }
    }
}
