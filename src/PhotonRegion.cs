/*
 * Asset pairing a display name with a Photon cloud region code.
 */
using Photon;
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    public class PhotonRegion : ScriptableObject
    {
        public string regionName;
        public CloudRegionCode cloudRegionCode;
    }
}
