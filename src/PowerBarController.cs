using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    /// <summary>
    /// The local player's power bar: keys 1 to 6 pick a power, and fadeImages[i] == 1 marks slot i
    /// as cooling down (PlayerAttack sets it), 0 as ready.
    /// </summary>
    public class PowerBarController : MonoBehaviour
    {
        #region VARIABLES
        public int buttonSelected;

        public Image[] fillWaitImage;
        public int[] fadeImages = new int[6];
        #endregion

        #region UNITY
        void Update()
        {
            CheckInput();
            CheckToFade();
        }
        #endregion

        // Keys 1 to 6 select slots 0 to 5.
        private void CheckInput()
        {
            for (int i = 0; i < 6; i++)
            {
                if (Input.GetKeyDown((i + 1).ToString()))
                {
                    buttonSelected = i;
                }
            }
        }

        // Same cooldowns as BOTPowersController: slots 0 and 1 clear on the next frame, the others
        // when their fill image has run out (100 / rate seconds).
        private void CheckToFade()
        {
            if (fadeImages[0] == 1)
            {
                fadeImages[0] = 0;
            }

            if (fadeImages[1] == 1)
            {
                fadeImages[1] = 0;
            }

            if (fadeImages[2] == 1 && FadeAndWait(fillWaitImage[2], 1f / 100))
            {
                fadeImages[2] = 0;
            }

            if (fadeImages[3] == 1 && FadeAndWait(fillWaitImage[3], 3f / 100))
            {
                fadeImages[3] = 0;
            }

            if (fadeImages[4] == 1 && FadeAndWait(fillWaitImage[4], 10f / 100))
            {
                fadeImages[4] = 0;
            }

            if (fadeImages[5] == 1 && FadeAndWait(fillWaitImage[5], 2f / 100))
            {
                fadeImages[5] = 0;
            }
        }

        // Shows the slot's wait image full, then empties it; true once it is empty and hidden. A
        // slot with no image never completes.
        private bool FadeAndWait(Image fadeImg, float fadeRate)
        {
            if (fadeImg == null)
            {
                return false;
            }

            if (!fadeImg.gameObject.activeInHierarchy)
            {
                fadeImg.gameObject.SetActive(true);
                fadeImg.fillAmount = 1;
            }

            fadeImg.fillAmount -= fadeRate * Time.deltaTime;

            if (fadeImg.fillAmount <= 0)
            {
                fadeImg.gameObject.SetActive(false);
                return true;
            }

            return false;
        }
    }
}
