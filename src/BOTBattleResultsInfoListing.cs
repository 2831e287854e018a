/*
 * Bot row in the battle results list: its name is the localized robot word plus its PhotonView
 * view ID, and its kill count is a running total.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class BOTBattleResultsInfoListing : MonoBehaviour
    {
        public PhotonView _photonView;

        [SerializeField]
        private Text playerNameText;

        [SerializeField]
        private Text playerKillsText;

        private int kills;

        public void ConfigurePlayerNameText()
        {
            playerNameText.text = GameWords.Instance.var_86_RobotText +" ("+ _photonView.viewID +")";
        }

        public void SetPlayerKillsText(int _kills)
        {
            // Adds rather than replaces, so 2 then 3 shows 5, and passing 0 just redraws the
            // current total.
            this.kills += _kills;
            this.playerKillsText.text = GameWords.Instance.var_38_BattleResultsPlayerKills + " " + this.kills;
        }
    }
}
