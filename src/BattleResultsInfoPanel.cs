/*
 * Singleton panel for the battle results screen. It sets localized labels and shows a result
 * message. On exit it returns to the lobby menu and clears the result rows built under the layout
 * group.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class BattleResultsInfoPanel : MonoBehaviour
    {
        public static BattleResultsInfoPanel Instance;

        [SerializeField]
        private Text BattleResultsInfo_Text;

        [SerializeField]
        private Text BattleResultsMessage_Text;

        [SerializeField]
        private Text BattleResultsExitButton_TextHighlighted;
        [SerializeField]
        private Text BattleResultsExitButton_Text;

        [SerializeField]
        private GameObject BattleResultsInfoLayoultGroupObj;

        [SerializeField]
        public Text battleResultsMessageText;

        void Awake()
        {
            // Extra copies destroy their GameObject, so Instance keeps the first panel.
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        public void On_ClickExitBattleResults()
        {
            // Brings the lobby canvas to the front through MainCanvasManager, indexing its
            // UIObjects with the LobbyCanvas enum value.
            MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.LobbyCanvas]);

            // Destroying each child empties the on-screen list, so the next battle starts with no
            // rows.
            foreach (Transform child in BattleResultsInfoLayoultGroupObj.transform)
            {
                Destroy(child.gameObject);
            }
        }

        public void SetBattleResultsMessageText(string _text)
        {
            battleResultsMessageText.text = _text;
        }

        public void LanguageSetup()
        {
            BattleResultsInfo_Text.text = GameWords.Instance.var_33_BattleResultsInfoText;
            BattleResultsExitButton_Text.text = GameWords.Instance.var_39_BattleResultsExitButton;
            BattleResultsExitButton_TextHighlighted.text = GameWords.Instance.var_39_BattleResultsExitButton;

            // Besides setting the labels, this resets the player's match win flag to false.
            GameSettings.Instance.playerWinMatch = false;
        }
    }
}
