/*
 * Singleton controller for the main menu canvas. It keeps the menu panels in UIObjects and shows
 * one by moving it to the last sibling so it draws above the others, rather than toggling
 * activity; HideMenu sends a panel to the first sibling. LanguageSetup copies localized strings
 * from GameWords into buttons, settings labels, dropdown captions and quality items. The click
 * handlers map buttons to fixed indices in UIObjects. Awake also shows the application version,
 * and Start plays the first menu audio source.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Com.Teltara.MagicaeMundi
{
    public class ControlPanel : MonoBehaviour
    {
        public static ControlPanel Instance;

        /// <summary>
        /// Handlers reach panels by fixed index: 0, 1, 2, 3 and 5 are used by the click methods
        /// below. Reordering this array in the Inspector changes which panel each button brings
        /// forward.
        /// </summary>
        [SerializeField]
        public GameObject[] UIObjects;


        //MainMenu
        [SerializeField]
        private Text PlayOnlineButton_Text;
        /// <summary>
        /// Each button has a normal and a highlighted label, and LanguageSetup writes the same word
        /// into both so the text stays the same on hover.
        /// </summary>
        [SerializeField]
        private Text PlayOnlineButton_TextHighlighted;

        [SerializeField]
        private Text LanguageButton_Text;
        [SerializeField]
        private Text LanguageButton_TextHighlighted;

        [SerializeField]
        private Text SettingsButton_Text;
        [SerializeField]
        private Text SettingsButton_TextHighlighted;

        [SerializeField]
        private Text CreditsButton_Text;
        [SerializeField]
        private Text CreditsButton_TextHighlighted;

        [SerializeField]
        private Text ExitButton_Text;
        [SerializeField]
        private Text ExitButton_TextHighlighted;

        [SerializeField]
        private Text PlayButton_Text;
        [SerializeField]
        private Text PlayButton_TextHighlighted;

        [SerializeField]
        private Text EnterNamePlaceHolder_Text;

        //Settings                      
        [SerializeField]
        private CustomDropdown SelectRegion_CustomText;
        [SerializeField]
        private Text SelectRegion_Text;

        [SerializeField]
        private Text Fullscreen_Text;

        /// <summary>
        /// The dropdowns take their caption through customText, while matching plain Text labels
        /// hold the same word.
        /// </summary>
        [SerializeField]
        private CustomDropdown Resolution_CustomText;
        [SerializeField]
        private CustomDropdown Graphics_CustomText;
        [SerializeField]
        private Text Resolution_Text;
        [SerializeField]
        private Text Graphics_Text;
        /// <summary>
        /// Quality entries come in pairs: each DropdownItem gets its entry through itemText, and
        /// each matching Text gets the same word, from fastest to fantastic.
        /// </summary>
        [SerializeField]
        private DropdownItem qualityFastestItemText;
        [SerializeField]
        private DropdownItem qualityFastItemText;
        [SerializeField]
        private DropdownItem qualitySimpleItemText;
        [SerializeField]
        private DropdownItem qualityGoodItemText;
        [SerializeField]
        private DropdownItem qualityBeautifulItemText;
        [SerializeField]
        private DropdownItem qualityFantasticItemText;
        [SerializeField]
        private Text qualityFastestText;
        [SerializeField]
        private Text qualityFastText;
        [SerializeField]
        private Text qualitySimpleText;
        [SerializeField]
        private Text qualityGoodText;
        [SerializeField]
        private Text qualityBeautifulText;
        [SerializeField]
        private Text qualityFantasticText;

        [SerializeField]
        private Text cameraSpeedTitleText;

        [SerializeField]
        private Text interfaceVolumeText;

        [SerializeField]
        private Text musicVolumeText;

        [SerializeField]
        private Text effectsVolumeText;

        //Credits
        [SerializeField]
        private Text creditsTitleText;


        /// <summary>
        /// Filled once in Awake from Application.version, not in LanguageSetup, so it does not
        /// depend on the chosen language.
        /// </summary>
        [SerializeField]
        private Text GameVersionText;


        void Awake()
        {
            // If another ControlPanel already exists, this object is destroyed. Destroy only takes
            // effect at the end of the frame, so the version line below still runs.
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                Destroy(this.gameObject);
            }

            GameVersionText.text = Application.version;

        }

        void Start()
        {
            // Runs in Start rather than Awake so the audio manager's own Awake has already set its
            // Instance; it plays the first entry in audioSources.
            MainCanvasAudioManager.Instance.StartPlayAudio(MainCanvasAudioManager.Instance.audioSources[0]);
        }

        /// <summary>
        /// Must run after GameWords.Instance holds the chosen language. It overwrites every label
        /// with the current words, so calling it again after a language change redraws the menu.
        /// </summary>
        public void LanguageSetup()
        {
            PlayOnlineButton_Text.text = GameWords.Instance.var_01_PlayOnlineButton;
            PlayOnlineButton_TextHighlighted.text = GameWords.Instance.var_01_PlayOnlineButton;

            LanguageButton_Text.text = GameWords.Instance.var_02_LanguageButton;
            LanguageButton_TextHighlighted.text = GameWords.Instance.var_02_LanguageButton;

            CreditsButton_Text.text = GameWords.Instance.var_58_CreditsButton;
            CreditsButton_TextHighlighted.text = GameWords.Instance.var_58_CreditsButton;

            SettingsButton_Text.text = GameWords.Instance.var_03_SettingsButton;
            SettingsButton_TextHighlighted.text = GameWords.Instance.var_03_SettingsButton;

            ExitButton_Text.text = GameWords.Instance.var_04_ExitGameButton;
            ExitButton_TextHighlighted.text = GameWords.Instance.var_04_ExitGameButton;

            PlayButton_Text.text = GameWords.Instance.var_05_PlayButton;
            PlayButton_TextHighlighted.text = GameWords.Instance.var_05_PlayButton;

            EnterNamePlaceHolder_Text.text = GameWords.Instance.var_06_EnterNamePlaceHolder;

            //Settings
            this.SelectRegion_CustomText.customText = GameWords.Instance.var_07_SelectRegionCustomText;
            this.SelectRegion_Text.text = GameWords.Instance.var_07_SelectRegionCustomText;

            this.Fullscreen_Text.text = GameWords.Instance.var_08_FullscreenText;

            this.Resolution_CustomText.customText = GameWords.Instance.var_09_ResolutionText;
            this.Graphics_CustomText.customText = GameWords.Instance.var_10_GraphicsText;

            this.Resolution_Text.text = GameWords.Instance.var_09_ResolutionText;
            this.Graphics_Text.text = GameWords.Instance.var_10_GraphicsText;

            // The dropdown list items and the separate labels below are filled from the same six
            // words, so both show one language.
            this.qualityFastestItemText.itemText = GameWords.Instance.var_11_QualityFastestText;
            this.qualityFastItemText.itemText = GameWords.Instance.var_12_QualityFastText;
            this.qualitySimpleItemText.itemText = GameWords.Instance.var_13_QualitySimpleText;
            this.qualityGoodItemText.itemText = GameWords.Instance.var_14_QualityGoodText;
            this.qualityBeautifulItemText.itemText = GameWords.Instance.var_15_QualityBeautifulText;
            this.qualityFantasticItemText.itemText = GameWords.Instance.var_16_QualityFantasticText;

            this.qualityFastestText.text = GameWords.Instance.var_11_QualityFastestText;
            this.qualityFastText.text = GameWords.Instance.var_12_QualityFastText;
            this.qualitySimpleText.text = GameWords.Instance.var_13_QualitySimpleText;
            this.qualityGoodText.text = GameWords.Instance.var_14_QualityGoodText;
            this.qualityBeautifulText.text = GameWords.Instance.var_15_QualityBeautifulText;
            this.qualityFantasticText.text = GameWords.Instance.var_16_QualityFantasticText;

            this.cameraSpeedTitleText.text = GameWords.Instance.var_72_CameraSpeedTitleText;

            this.interfaceVolumeText.text = GameWords.Instance.var_73_InterfaceVolumeText;

            this.musicVolumeText.text = GameWords.Instance.var_74_MusicVolumeText;

            this.effectsVolumeText.text = GameWords.Instance.var_75_EffectsVolumeText;

            //Credits
            this.creditsTitleText.text = GameWords.Instance.var_59_CreditsTitleText;

        }

        /// <summary>
        /// Compares by reference and brings each match to the last sibling, which draws it on top
        /// of the other panels. A menu not in UIObjects is ignored, and no panel is deactivated.
        /// </summary>
        public void ShowMenu(GameObject menu)
        {
            foreach (GameObject UIObject in UIObjects)
            {
                if (UIObject == menu)
                {
                    UIObject.transform.SetAsLastSibling();
                }
            }
        }

        /// <summary>
        /// Same effect as ShowMenu but by index; an index outside the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void ShowMenuByPosition(int position)
        {
            UIObjects[position].transform.SetAsLastSibling();
        }

        /// <summary>
        /// Sends a matching panel to the first sibling so the others draw over it; it stays active.
        /// </summary>
        public void HideMenu(GameObject menu)
        {
            foreach (GameObject UIObject in UIObjects)
            {
                if (UIObject == menu)
                {
                    UIObject.transform.SetAsFirstSibling();
                }
            }
        }

        /// <summary>
        /// Turns every panel on or off at once. ShowMenu only reorders, so panels switched off here
        /// stay hidden until this is called with true.
        /// </summary>
        public void SetActiveMenus(bool active)
        {
            foreach (GameObject UIObject in UIObjects)
            {
                UIObject.SetActive(active);
            }
        }

        /// <summary>
        /// Like SetActiveMenus but limited to panels equal to menu; other panels keep their state.
        /// </summary>
        public void SetActiveInJustOne(bool active, GameObject menu)
        {
            foreach (GameObject UIObject in UIObjects)
            {
                if (UIObject == menu)
                {
                    UIObject.SetActive(active);
                }
            }
        }

        public void OnSelectedLanguage()
        {
            this.ShowMenu(UIObjects[1]);
        }

        public void OnClickPlayOnline()
        {
            this.ShowMenu(UIObjects[2]);
        }

        public void OnClickSelectLanguage()
        {
            this.ShowMenu(UIObjects[0]);
        }

        public void OnClickSettings()
        {
            this.ShowMenu(UIObjects[3]);
        }

        public void OnClickCredits()
        {
            this.ShowMenu(UIObjects[5]);
        }

        public void OnClickExitGame()
        {
            Application.Quit();
        }

        /// <summary>
        /// The scene name is matched exactly. In the Launcher scene the back button returns to
        /// panel 1; in any other scene it switches all panels off.
        /// </summary>
        public void OnClickBackToMainScreen()
        {
            if (SceneManager.GetActiveScene().name == "Launcher")
            {
                this.ShowMenu(UIObjects[1]);
            }
            else
            {
                SetActiveMenus(false);
            }
        }
    }
}
