/*
 * Holds a PhotonView that InvocationControl reads at Start as its owner's view.
 */
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    public class PowerOwnerPhotonView : MonoBehaviour
    {
        public PhotonView powerOwnerPhotonView;
    }
}
