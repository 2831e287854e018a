/*
 * Pairs a Photon player with a mutable health value; PlayerManager keeps one per player.
 */
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    public class PlayerStats
    {
        public readonly PhotonPlayer PhotonPlayer;
        public float Health;

        public PlayerStats(PhotonPlayer photonPlayer, float health)
        {
            PhotonPlayer = photonPlayer;
            Health = health;
        }

    }
}
