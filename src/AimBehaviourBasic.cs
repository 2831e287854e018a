using System.Collections;
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    /// <summary>
    /// Player aiming state. PlayerHealth turns it off when the player dies.
    /// </summary>
    public class AimBehaviourBasic : MonoBehaviour
    {
        #region VARIABLES
        [SerializeField]
        private ThirdPersonOrbitCamBasic camScript;
        #endregion

        // Puts the orbit camera back to its default offsets, pitch limit and FOV.
        public IEnumerator ToggleAimOff()
        {
            yield return new WaitForSeconds(0.3f);
            camScript.ResetTargetOffsets();
            camScript.ResetMaxVerticalAngle();
            camScript.ResetFOV();
        }
    }
}
