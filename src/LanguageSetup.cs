/*
 * Applies the current language to the whole menu UI. It activates the menus through
 * MainCanvasManager, then has each localized panel, reached through its static Instance, reload
 * its texts. Every one of these Instances must already be set when SetLanguage runs, or the call
 * stops with a NullReferenceException.
 */
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    public class LanguageSetup : MonoBehaviour
    {
        public static LanguageSetup Instance;

        void Awake()
        {
            // #Important
            //use this to track this element
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                Destroy(gameObject);
            }

        }

        public void SetLanguage() {
            MainCanvasManager.Instance.SetActiveMenus(true);
            ControlPanel.Instance.LanguageSetup();
            ProgressLabel.Instance.LanguageSetup();
            LobbyCanvas.Instance.LanguageSetup();
            CurrentRoomCanvas.Instance.LanguageSetup();
            SelectCharacter.Instance.LanguageSetup();
            BattleResultsInfoPanel.Instance.LanguageSetup();
            CurrentRoomWithTwoTeamsCanvas.Instance.LanguageSetup();
            RegionsGroupItems.Instance.LanguageSetup();
            SpellBook.Instance.LanguageSetup();
        }
    }
}
