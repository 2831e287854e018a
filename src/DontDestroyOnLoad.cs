using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    //Not destroy this object
    public class DontDestroyOnLoad : Photon.PunBehaviour
    {

        void Awake()
        {

            // Keeps this object alive across scene loads, including the return to scene 0 after
            // leaving a room.
            DontDestroyOnLoad(this.gameObject); //No se destruye

        }

    }

}
