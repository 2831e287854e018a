// Stands in for Steamworks.NET's SteamUser and SteamFriends: a plain sign-in stand-in. A ticket is
// random bytes with a handle, live until cancelled; the persona name is the OS user name. With the
// environment variable STEAM_SIGNED_OUT set, no user is signed in to Steam: no ticket is made.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public struct HAuthTicket
    {
        public uint m_HAuthTicket;

        public HAuthTicket(uint value) { m_HAuthTicket = value; }
    }

    public static class SteamUser
    {
        static readonly HashSet<uint> live = new HashSet<uint>();
        static readonly Random random = new Random();
        static uint lastHandle;

        /// <summary>Writes the ticket's bytes (64 to 240, at most cbMaxTicket) into pTicket; none, and the
        /// invalid handle 0, when no user is signed in.</summary>
        public static HAuthTicket GetAuthSessionTicket(byte[] pTicket, int cbMaxTicket, out uint pcbTicket)
        {
            if (Environment.GetEnvironmentVariable("STEAM_SIGNED_OUT") != null)
            {
                pcbTicket = 0;
                return new HAuthTicket(0);
            }
            int length = Math.Min(random.Next(64, 241), Math.Min(cbMaxTicket, pTicket.Length));
            byte[] ticket = new byte[length];
            random.NextBytes(ticket);
            Array.Copy(ticket, pTicket, length);
            pcbTicket = (uint)length;
            live.Add(++lastHandle);
            return new HAuthTicket(lastHandle);
        }

        public static void CancelAuthTicket(HAuthTicket hAuthTicket)
        {
            live.Remove(hAuthTicket.m_HAuthTicket);
        }
    }

    public static class SteamFriends
    {
        public static string GetPersonaName()
        {
            return Environment.UserName;
        }
    }
}
