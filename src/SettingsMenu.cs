/*
 * Holds the settings menu: camera speed and three volume sliders saved in PlayerPrefs, plus
 * fullscreen, quality and resolution applied straight to Unity. On Start, each saved value is
 * pushed into its slider; when none is saved yet, the slider's current value is stored as the
 * first saved value. The volume setters send their value to the exposed AudioMixer parameter of
 * the same name and save it. A single instance is kept through Instance, which
 * ResolutionGroupItems calls to change resolution.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

namespace Com.Teltara.MagicaeMundi
{
    public class SettingsMenu : MonoBehaviour
    {
        public static SettingsMenu Instance;

        /// <summary>
        /// PlayerPrefs keys; the volume keys share their text with the exposed mixer parameter
        /// names used in the setters.
        /// </summary>
        private static string CameraSpeedPrefKey = "CameraSpeed";
        private static string MusicVolumePrefKey = "MusicVolume";
        private static string InterfaceVolumePrefKey = "InterfaceVolume";
        private static string EffectsVolumePrefKey = "EffectsVolume";

        public AudioMixer audioMixer;
        public Slider cameraSpeedSlider;
        public Toggle fullScreenToggle;
        public Slider musicVolumeSlider;
        public Slider interfaceVolumeSlider;
        public Slider effectsVolumeSlider;


        private void Awake()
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

        //------------GENERAL--------------

        void Start()
        {

            // The toggle mirrors the real screen state, not a saved preference.
            fullScreenToggle.isOn = Screen.fullScreen;

            //CAMERA SPEED
            if (PlayerPrefs.HasKey(CameraSpeedPrefKey))
            {
                UpdateCameraSpeedSlider(PlayerPrefs.GetFloat(CameraSpeedPrefKey));
            }
            else
            {
                // With no saved speed yet, the slider's current value is stored, so HasKey holds
                // on the next run.
                PlayerPrefs.SetFloat(CameraSpeedPrefKey, cameraSpeedSlider.value);
            }

            //AUDIO
            SetupVolumes();
        }
        
        

        //---------SET ------------

        public void SetMusicVolume(float volume)
        {
            // The value reaches the mixer unchanged; SetFloat returns false, ignored here, when
            // the mixer has no exposed parameter of this name.
            audioMixer.SetFloat("MusicVolume", volume);
            PlayerPrefs.SetFloat(MusicVolumePrefKey, volume);
        }

        public void SetInterfaceVolume(float volume)
        {

            audioMixer.SetFloat("InterfaceVolume", volume);
            PlayerPrefs.SetFloat(InterfaceVolumePrefKey, volume);
        }

        public void SetEffectsVolume(float volume)
        {

            audioMixer.SetFloat("EffectsVolume", volume);
            PlayerPrefs.SetFloat(EffectsVolumePrefKey, volume);
        }

        public void SetQuality(int index)
        {

            // The index follows the order of the project's quality levels.
            QualitySettings.SetQualityLevel(index);
        }

        public void SetFullscreen(bool isFullscreen)
        {

            Screen.fullScreen = isFullscreen;

        }

        public void SetResolution(int _width, int _height)
        {

            // Keeps whatever fullscreen state the screen has at the time of the call.
            Screen.SetResolution(_width, _height, Screen.fullScreen);
        }

        public void SetCameraSpeed(float _speed)
        {
            // The speed is only saved here; this class applies it to no camera.
            PlayerPrefs.SetFloat(CameraSpeedPrefKey, _speed);
        }


        //---------GET------------

        public void UpdateCameraSpeedSlider(float _value)
        {
            cameraSpeedSlider.value = _value;
        }

        public void UpdateMusicVolumeSlider(float _value)
        {
            musicVolumeSlider.value = _value;
        }

        public void UpdateInterfaceVolumeSlider(float _value)
        {
            interfaceVolumeSlider.value = _value;
        }

        public void UpdateEffectsVolumeSlider(float _value)
        {
            effectsVolumeSlider.value = _value;
        }

        private void SetupVolumes()
        {
            //MUSIC
            if (PlayerPrefs.HasKey(MusicVolumePrefKey))
            {
                UpdateMusicVolumeSlider(PlayerPrefs.GetFloat(MusicVolumePrefKey));
            }
            else
            {
                PlayerPrefs.SetFloat(MusicVolumePrefKey, musicVolumeSlider.value);
            }

            //INTERFACE
            if (PlayerPrefs.HasKey(InterfaceVolumePrefKey))
            {
                UpdateInterfaceVolumeSlider(PlayerPrefs.GetFloat(InterfaceVolumePrefKey));
            }
            else
            {
                PlayerPrefs.SetFloat(InterfaceVolumePrefKey, interfaceVolumeSlider.value);
            }

            //EFFECTS
            if (PlayerPrefs.HasKey(EffectsVolumePrefKey))
            {
                UpdateEffectsVolumeSlider(PlayerPrefs.GetFloat(EffectsVolumePrefKey));
            }
            else
            {
                PlayerPrefs.SetFloat(EffectsVolumePrefKey, effectsVolumeSlider.value);
            }
        }

    }

}
