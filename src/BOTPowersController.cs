using UnityEngine.UI;
using UnityEngine;

namespace Com.Teltara.MagicaeMundi //Game
{

    /// <summary>
    /// Drives a BOT's power selection and per-slot cooldowns. fadeImages[i] == 1 marks slot i as
    /// cooling down, and 0 marks it ready.
    /// </summary>
    public class BOTPowersController : MonoBehaviour
    {

        [SerializeField]
        private BOTPowersConfiguration botPowersConfiguration; //Configurador de los poderes de este personaje
        [SerializeField]
        private Animator anim;

        public Image[] fillWaitImage;
        public int[] fadeImages;

        public bool[] powersAreLoading = new bool[6];

        private int powerSelectedNumber; //Poder seleccionado actualmente

        // Use this for initialization
        void Start()
        {

            // Slot 0 shows the weapon, so the BOT starts with its sword visible.
            SetPowerSelected(0); //Establecemos que el primer poder del personaje sea el seleccionado por defecto

        }

        // Update is called once per frame
        void Update()
        {

            CheckToFade(); //Comprobamos si algún Poder tiene que aplicar el fade

        }

        //Establece el Poder que va a ejecutar el Personaje (botones de 1 a 6)
        public void SetPowerSelected(int _powerNumber)
        {

            // The index must be 0 to 5, since it reads the six-entry configuration arrays.
            if (_powerNumber == 0)
            {

                botPowersConfiguration.playerSword.SetActive(true);

            }
            else
            {

                botPowersConfiguration.playerSword.SetActive(false);

            }

            powerSelectedNumber = _powerNumber; //Seteamos el número de poder seleccionado actualmente

            //Cambiamos los parámetros del Animator relacionados con el hechizo seleccionado
            anim.SetInteger("SelectedPowerType", botPowersConfiguration.powers_type_for_Animator[_powerNumber]);
            anim.SetFloat("PowerAnimationSpeed", botPowersConfiguration.powers_Animation_Speed[_powerNumber]);

        }

        //Comprobamos si algún Poder tiene que aplicar el fade
        void CheckToFade()
        {

            //Fade In Power 0 - WEAPON

            if (fadeImages[0] == 1)
            {
                // Slots 0 and 1 have no cooldown, so their flag clears on the next frame.
                fadeImages[0] = 0;
                powersAreLoading[0] = false;
            }

            //Fade In Power 1 - WEAPON - Que en realidad NO tiene tiempo de espera.
            if (fadeImages[1] == 1)
            {
                fadeImages[1] = 0;
                powersAreLoading[1] = false;
            }

            //Fade In Power 2
            if (fadeImages[2] == 1)
            {

                // fillAmount drops from 1 by rate × deltaTime, so the wait is 100 / n seconds: 100
                // s here, about 33 s for slot 3, 10 s for slot 4 and 50 s for slot 5.
                if (FadeAndWait(fillWaitImage[2], 1f / 100, 2))
                {

                    fadeImages[2] = 0;

                }

            }

            //Fade In Power 3
            if (fadeImages[3] == 1)
            {

                if (FadeAndWait(fillWaitImage[3], 3f / 100, 3))
                {

                    fadeImages[3] = 0;

                }

            }

            //Fade In Power 4
            if (fadeImages[4] == 1)
            {

                if (FadeAndWait(fillWaitImage[4], 10f / 100, 4))
                {

                    fadeImages[4] = 0;

                }

            }
            //Fade In Power 5
            if (fadeImages[5] == 1)
            {

                if (FadeAndWait(fillWaitImage[5], 2f / 100, 5))
                {

                    fadeImages[5] = 0;

                }

            }

        }

        //Mostramos el icono de espera del Poder hasta que acabe el tiempo de espera del mismo
        bool FadeAndWait(Image fadeImg, float fadeRate, int powerPosition)
        {

            bool waitTimeComplete = false;

            //El Slot no tiene poder asignado
            if (fadeImg == null)
            {

                // With no image the slot never reports completion, so its flag stays 1 and it
                // cannot fire again.
                return waitTimeComplete;

            }

            //El Slot ya está inicializado, NO lo inicializamos - Cuando comienza a hacerse visible el icono de espera
            if (!fadeImg.gameObject.activeInHierarchy)
            {

                fadeImg.gameObject.SetActive(true);
                fadeImg.fillAmount = 1;

            }

            //Está inicializado
            fadeImg.fillAmount -= fadeRate * Time.deltaTime; //Cada Fotograma le restamos más imagen

            //Cuando este poder ya está listo, desactivamos su icono
            if (fadeImg.fillAmount <= 0)
            {

                fadeImg.gameObject.SetActive(false);
                waitTimeComplete = true; //El tiempo de espera ha acabado

                powersAreLoading[powerPosition] = false;

            }

            return waitTimeComplete;

        }

        //Ejecu ta el poder selecionado actualmente y activa el tiempo de espera
        public void ExecutePower()
        {

            //Cuando se selecciona un Poder en "powerSelectedNumber", se comprueba que tu espera ha finalizado o no
            //De esta manera no se realiza ningún ataque y queda todo listo para realizarse cuando el jugador pulse un nuevo ataque
            if (fadeImages[powerSelectedNumber] != 1)
            {

                // Reached only when the slot is not cooling down, and Attack receives 1 to 6, one
                // above the slot index. The flag below is set to 1 either way, so a press during
                // cooldown changes nothing.
                anim.SetFloat("Attack", (powerSelectedNumber + 1));

                powersAreLoading[powerSelectedNumber] = true;

            }

            //Ejecuta el poder nro "powerSelectedNumber +1" de la lista de 6 poderes equipados y activa el tiempo de espera del poder
            fadeImages[powerSelectedNumber] = 1;

        }

    }

}
