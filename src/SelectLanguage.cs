/*
 * Switches the game's language from a UI string key. The matching GameWords setter loads that
 * language, LanguageSetup then refreshes every localized panel, and the control panel shows its
 * menu at UIObjects index 1. A single instance is kept through Instance.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class SelectLanguage : MonoBehaviour
    {
        public static SelectLanguage Instance;
 
        void Awake(){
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

        //----------SET Languages------------

        public void SetLanguage(string _language){
            
            // Keys must match exactly, case included; an unknown key changes no language, but the
            // texts are still refreshed and the menu still switches.
            if(_language=="english"){GameWords.Instance.SetLanguageToEnglish();}
            if(_language=="portuguese_brazil"){GameWords.Instance.SetLanguageToPortugueseBrazil();}
            if(_language=="spanish"){GameWords.Instance.SetLanguageToSpanish();}
            if(_language=="portuguese"){GameWords.Instance.SetLanguageToPortuguese();}
            if(_language=="french"){GameWords.Instance.SetLanguageToFrench();}
            if(_language=="chinese"){GameWords.Instance.SetLanguageToChinese();}
            if(_language=="italian"){GameWords.Instance.SetLanguageToItalian();}
            if(_language=="greek"){GameWords.Instance.SetLanguageToGreek();}
            if(_language=="japanese"){GameWords.Instance.SetLanguageToJapanese();}

            LanguageSetup.Instance.SetLanguage();

            ControlPanel.Instance.ShowMenu(ControlPanel.Instance.UIObjects[1]);

        }

    }
}
