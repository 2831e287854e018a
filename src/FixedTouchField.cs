using UnityEngine;
using UnityEngine.EventSystems;

namespace Com.Teltara.MagicaeMundi
{
    /// <summary>
    /// Touch area for the mobile camera. TouchDist is the pointer's move since the last frame while
    /// pressed, and zero otherwise.
    /// </summary>
    public class FixedTouchField : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        #region VARIABLES
        public Vector2 TouchDist;
        Vector2 PointerOld;
        bool Pressed;
        #endregion

        #region UNITY
        void Update()
        {
            if (Pressed)
            {
                Vector2 pointer = Input.mousePosition;
                TouchDist = pointer - PointerOld;
                PointerOld = pointer;
            }
            else
            {
                TouchDist = new Vector2();
            }
        }
        #endregion

        public void OnPointerDown(PointerEventData eventData)
        {
            Pressed = true;
            PointerOld = Input.mousePosition;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            Pressed = false;
        }
    }
}
