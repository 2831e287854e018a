using UnityEngine.UI;
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    //Controla la potencia de movimiento de nuestra cámara - En el menú de ajustes, panel de gráficos
    public class ModifyCameraSpeed : MonoBehaviour
    {

        public ThirdPersonOrbitCamBasic thirdPersonOrbitCamBasic; //3ra persona 
        public Slider cameraSpeedSlider; //Slider que ajusta la velocidad de nuestra cámara en nuestro menú de ajustes
        private string CameraSpeedPrefKey = "CameraSpeed";

        // Start is called before the first frame update
        void Start()
        {

            // PlayerPrefs.GetFloat returns 0 when the key was never saved, so a first run shows 0
            // on the slider.
            cameraSpeedSlider.value = PlayerPrefs.GetFloat(CameraSpeedPrefKey); //Cargamos el valor de la velocidad de movimiento de la cámara en el Slider de nuestro panel de ajustes

        }

        //Actualiza la velocidad de nuestra cámara de victoria en el panel de ajustes cuando nuestro player la modifica
        public void UpdateAimSpeed(float _speed){

            // The new speed is read back from PlayerPrefs instead of taken from _speed, so it
            // applies only once the stored value holds it.
            SettingsMenu.Instance.UpdateCameraSpeedSlider(_speed); //Actualizamos la velocidad de nuestra cámara cada vez que nuestro player la modifica (Uptade Slider Value)

            UpdatePlayerPrefs(); //Actualizamos las velocidades de nuestra cámara de victoria

        }

        //Actualizamos las velocidades de nuestra cámara de victoria
        void UpdatePlayerPrefs(){

            //Actualizamos las velocidad de la cámara en la vertical y horizontal de las cámaras, Cámara en tercera persona y primera persona para apuntar
            thirdPersonOrbitCamBasic.verticalAimingSpeed = PlayerPrefs.GetFloat(CameraSpeedPrefKey);
            // One stored value sets both axes.
            thirdPersonOrbitCamBasic.horizontalAimingSpeed = PlayerPrefs.GetFloat(CameraSpeedPrefKey);

        }    

    }

}
