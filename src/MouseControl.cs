using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    /// <summary>
    /// Mirrors the game's cursor state in two static flags. On mobile builds both setters do
    /// nothing, so the flags and the cursor keep whatever state they already had.
    /// </summary>
    public class MouseControl : MonoBehaviour
    {

        // Control the statement of the player's mouse relative to the game
        private static bool mouseLocked;

        // Control if mouse is visible
        private static bool mouseVisible;

        #region PROPERTIES
        
        public static bool MouseLocked
        {
            // get value of the private static variable
            get
            {
                return mouseLocked;
            }

            // set value of the private static variable
            set
            {
                // On mobile mouseLocked is left unchanged too, so callers that toggle with
                // !MouseLocked see no change there.
                if (!GameSettings.Instance.gameForMobiles)
                {
                    mouseLocked = value;

                    if (mouseLocked)
                    {
                        Cursor.lockState = CursorLockMode.Locked;
                    }
                    else
                    {
                        Cursor.lockState = CursorLockMode.None;
                    }
                }

            }
        }

        public static bool MouseVisible
        {
            // get value of the private static variable
            get
            {
                return mouseVisible;
            }

            // set value of the private static variable
            set
            {
                // Same mobile rule as MouseLocked: the flag and Cursor.visible change together or
                // not at all.
                if (!GameSettings.Instance.gameForMobiles)
                {
                    mouseVisible = value;
                    Cursor.visible = mouseVisible;
                }
            }
        }
        #endregion
    }
}
