/*
 * Runs the in-match options panel. The resume button hands control back to the player, the leave
 * button defers to GameManager, and the effects slider starts from the saved volume preference.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class OptionsPanelInGame : MonoBehaviour
    {
        #region VARIABLES
        public Button resumeButton;
        public Button leaveMatchButton;

        private static string EffectsVolumePrefKey = "EffectsVolume";

        [SerializeField]
        private PlayerSetup playerSetup;

        [SerializeField]
        private PlayerUIManager playerUIManager;

        public Slider effectsAudioSlider;

        #endregion

        #region UNITY

        void Start()
        {
            this.resumeButton.onClick.AddListener(() =>
            {
                ResumeButton();
            });

            this.leaveMatchButton.onClick.AddListener(() =>
            {
                GameManager.Instance.OnClick_LeaveMatch();
            });
            
            // PlayerPrefs.GetFloat returns 0 when the key was never saved, so on a first run the
            // slider starts at zero.
            this.effectsAudioSlider.value = PlayerPrefs.GetFloat(EffectsVolumePrefKey);
        }

        #endregion

        /// <summary>
        /// Mirrors PlayerUIManager.ShowOrHideOptionsPanelMenu step for step. Every step toggles, so
        /// one call undoes one opening of the panel.
        /// </summary>
        private void ResumeButton()
        {
            playerSetup.PowerOnOffComponents();
            playerUIManager.PowerOnOffUI();
            MouseControl.MouseLocked = !MouseControl.MouseLocked;
            MouseControl.MouseVisible = !MouseControl.MouseVisible;
        }

        public void UpdateEffectsvolume(float _volume)
        {
            SettingsMenu.Instance.UpdateEffectsVolumeSlider(_volume);
        }
    }
}
