/*
 * Opens the character selection screen, applies localized texts to it and returns to the lobby.
 * Opening it deactivates every entry of MainCanvasManager.UIObjects and reactivates only the one
 * named "SelectCharacter". BackButton reactivates them all, brings the lobby to the front and
 * clears GameSettings.Instance.roomToJoinName. StartButton treats that empty name as a request to
 * create a room.
 */
using UnityEngine;

using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class SelectCharacter : MonoBehaviour
    {
        public static SelectCharacter Instance;

        [SerializeField] CustomDropdown SelectCharacter_CustomText;
        [SerializeField] Text SelectCharacter_Text;
        [SerializeField] Text StartButton_TextHighlighted;
        [SerializeField] Text StartButton_Text;

        void Start()
        {
            // The instance is assigned in Start, not Awake, so scripts that read
            // SelectCharacter.Instance during Awake still see null.
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        public void OnClick_SelectCharacter()
        {
            MainCanvasManager.Instance.SetActiveMenus(false);
            MainCanvasManager.Instance.SetActiveInJustOne(true, "SelectCharacter");
        }

        public void LanguageSetup()
        {
            SelectCharacter_CustomText.customText = GameWords.Instance.var_31_SelectCharacterText;
            SelectCharacter_Text.text = GameWords.Instance.var_31_SelectCharacterText;
            StartButton_TextHighlighted.text = GameWords.Instance.var_32_StartButtonText;
            StartButton_Text.text = GameWords.Instance.var_32_StartButtonText;
        }

        public void BackButton()
        {
            GameSettings.Instance.roomToJoinName = "";
            MainCanvasManager.Instance.SetActiveMenus(true);
            MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.LobbyCanvas]);
        }
    }

}
