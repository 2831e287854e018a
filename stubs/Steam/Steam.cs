// Stands in for Steamworks.NET's SteamUser and SteamFriends: a plain sign-in stand-in. A ticket is
// random bytes with a handle; the persona name is the OS user name. With the
// environment variable STEAM_SIGNED_OUT set, no user is signed in to Steam: no ticket is made.
using System;

namespace Steamworks
{
    public struct HAuthTicket
    {
        public uint m_HAuthTicket;

        public HAuthTicket(uint value) { m_HAuthTicket = value; }
    }

    public static class SteamUser
    {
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
            return new HAuthTicket(++lastHandle);
        }

        // No Steam server holds the ticket here, so there is nothing to tell.
        public static void CancelAuthTicket(HAuthTicket hAuthTicket)
        {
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
