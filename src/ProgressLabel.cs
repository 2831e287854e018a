/*
 * Keeps one instance of a progress Text, whose content LanguageSetup replaces with the current
 * GameWords string; a second copy destroys its own GameObject in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class ProgressLabel : MonoBehaviour
    {
        public static ProgressLabel Instance;

        [SerializeField] Text progressLabelText;

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        public void LanguageSetup()
        {
            progressLabelText.text = GameWords.Instance.var_17_ProgressLabelText;
        }
    }
}
