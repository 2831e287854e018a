using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Com.Teltara.MagicaeMundi
{
    // Player name input field. Let the user input his name, will appear above the player in the game.
    [RequireComponent(typeof(InputField))]
    public class PlayerNameInputField : MonoBehaviour
    {
        // Store the PlayerPref Key to avoid typos
        static string playerNamePrefKey = "PlayerName";
        public InputField mainInputField;

        void Start()
        {
            // Deactivating the field does not end Start, so the saved name is still loaded and the
            // listener is still added.
            if(Launcher.Instance.steamEnabled == true)
            {
                gameObject.SetActive(false);
            }

            string defaultName = "";
            InputField _inputField = this.GetComponent<InputField>();
            if (_inputField != null)
            {
                if (PlayerPrefs.HasKey(playerNamePrefKey))
                {
                    defaultName = PlayerPrefs.GetString(playerNamePrefKey);
                    _inputField.text = defaultName;
                }
            }
            // Assigned even when no name is saved, so the Photon name is reset at every start.
            // Unlike SetPlayerName, no trailing space is added here.
            PhotonNetwork.playerName = defaultName;

            //Updating player chat nick when updated
            mainInputField.onValueChanged.AddListener(delegate { SetPlayerName(mainInputField.text); });
        }

        // Sets the name of the player, and save it in the PlayerPrefs for future sessions.
        public static void SetPlayerName(string value)
        {
            PhotonNetwork.playerName = value + " "; // force a trailing space to string in Unity UI!
            // Saved without the trailing space that the Photon name gets.
            PlayerPrefs.SetString(playerNamePrefKey, value);
        }
    }
}
