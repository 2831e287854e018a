// Stands in for the Photon cloud (name, master and game servers), which is not rebuilt: a small
// in-process server holding the rooms and their players, with calls that act for other clients,
// which can't run here (used by the host's `remote` commands and by tests).
using System;
using System.Collections.Generic;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public static class PhotonServer
{
    /// <summary>Where ConnectToBestCloudServer lands: every region answers alike in-process, so the first.</summary>
    public const CloudRegionCode BestRegion = CloudRegionCode.eu;

    static readonly List<Room> rooms = new List<Room>();
    static readonly System.Random random = new System.Random();

    /// <summary>The region of the last accepted connection (none before any).</summary>
    public static CloudRegionCode ConnectedRegion { get; private set; } = CloudRegionCode.none;

    /// <summary>Whether the last accepted connection came through ConnectToBestCloudServer.</summary>
    public static bool ConnectedToBest { get; private set; }

    /// <summary>Connected players not in a room: only the local client can be one.</summary>
    public static int CountOfPlayersOnMaster
    {
        get { return PhotonNetwork.connected && !PhotonNetwork.inRoom ? 1 : 0; }
    }

    public static int CountOfPlayersInRooms
    {
        get
        {
            int count = 0;
            foreach (Room r in rooms)
            {
                count += r.PlayerCount;
            }
            return count;
        }
    }

    internal static int Echo()
    {
        return rooms.Count;
    }

    /// <summary>Null when the connection is accepted, else why the sign-in is refused.</summary>
    internal static string Connect(CloudRegionCode region, AuthenticationValues auth)
    {
        if (auth != null && auth.AuthType == CustomAuthenticationType.Steam)
        {
            string ticket = auth.GetParameter("ticket");
            if (string.IsNullOrEmpty(ticket) || ticket.Length % 2 != 0 || !IsHex(ticket))
            {
                return "Steam authentication failed: the \"ticket\" parameter must be the ticket's bytes in hex digits.";
            }
        }
        ConnectedToBest = region == CloudRegionCode.none;
        ConnectedRegion = ConnectedToBest ? BestRegion : region;
        return null;
    }

    static bool IsHex(string s)
    {
        foreach (char c in s)
        {
            if (!Uri.IsHexDigit(c))
            {
                return false;
            }
        }
        return true;
    }

    #region Rooms

    internal static Room FindRoom(string name)
    {
        return rooms.Find(r => r.Name == name);
    }

    /// <summary>The visible rooms, as the lobby lists them.</summary>
    internal static RoomInfo[] ListRooms()
    {
        List<RoomInfo> list = new List<RoomInfo>();
        foreach (Room r in rooms)
        {
            if (r.IsVisible)
            {
                list.Add(r.ForLobby());
            }
        }
        return list.ToArray();
    }

    /// <summary>A new empty room, or null when the name is taken.</summary>
    internal static Room CreateRoom(string name, RoomOptions options)
    {
        if (string.IsNullOrEmpty(name))
        {
            name = Guid.NewGuid().ToString();
        }
        if (FindRoom(name) != null)
        {
            return null;
        }
        Room created = new Room(name, options);
        rooms.Add(created);
        return created;
    }

    /// <summary>Null when the room can be joined, else { code, message } as the server refuses it.</summary>
    internal static object[] JoinRefusal(Room r)
    {
        if (r == null)
        {
            return new object[] { (short)32758, "Game does not exist" };
        }
        if (!r.IsOpen)
        {
            return new object[] { (short)32764, "Game closed" };
        }
        if (r.IsFull)
        {
            return new object[] { (short)32765, "Game full" };
        }
        return null;
    }

    /// <summary>The player enters the room with the next actor number; the first one is master.</summary>
    internal static void AddPlayer(Room r, PhotonPlayer p)
    {
        p.ID = r.nextActorId++;
        p.room = r;
        r.players.Add(p);
        if (r.players.Count == 1)
        {
            r.masterId = p.ID;
        }
        RoomListChanged();
    }

    /// <summary>The player leaves the room: the lowest remaining ID becomes master if it was master, an
    /// empty room goes. The local client, if still in that room, hears of it on a later frame.</summary>
    internal static void RemovePlayer(Room r, PhotonPlayer p)
    {
        bool wasMaster = p.IsMasterClient;
        r.players.Remove(p);
        p.room = null;
        PhotonPlayer newMaster = null;
        if (r.players.Count == 0)
        {
            rooms.Remove(r);
        }
        else if (wasMaster)
        {
            newMaster = r.players[0];
            r.masterId = newMaster.ID;
        }
        RoomListChanged();
        if (!p.IsLocal && PhotonNetwork.room == r)
        {
            PhotonNetwork.Later(() => PhotonNetwork.OtherLeft(r, p, newMaster));
        }
    }

    internal static void RoomListChanged()
    {
        PhotonNetwork.RoomListChanged();
    }

    #endregion

    #region Other clients

    static PhotonPlayer NewRemotePlayer(string playerName)
    {
        PhotonPlayer p = new PhotonPlayer(false, -1, playerName);
        // The game's own clients set their ping as "Ping".
        p.CustomProperties["Ping"] = random.Next(30, 81);
        return p;
    }

    /// <summary>Another player opens a visible room ("m": scenario, "sb": solo; "m" listed in the
    /// lobby) and is its master. False when the name is taken.</summary>
    public static bool RemoteCreateRoom(string playerName, string roomName, int maxPlayers, bool open, bool solo, string scenario)
    {
        RoomOptions options = new RoomOptions
        {
            IsVisible = true,
            IsOpen = open,
            MaxPlayers = (byte)maxPlayers,
            CustomRoomProperties = new Hashtable { { "m", scenario }, { "sb", solo } },
            CustomRoomPropertiesForLobby = new[] { "m" },
        };
        if (string.IsNullOrEmpty(roomName))
        {
            return false;
        }
        Room created = CreateRoom(roomName, options);
        if (created == null)
        {
            return false;
        }
        AddPlayer(created, NewRemotePlayer(playerName));
        return true;
    }

    /// <summary>The rooms as another client's lobby lists them: the visible ones.</summary>
    public static RoomInfo[] RemoteRoomList()
    {
        return ListRooms();
    }

    /// <summary>Another player joins the local client's room. False when the local client is in no
    /// room or the room is closed or full.</summary>
    public static bool RemoteJoin(string playerName)
    {
        Room r = PhotonNetwork.room;
        if (r == null || JoinRefusal(r) != null)
        {
            return false;
        }
        PhotonPlayer p = NewRemotePlayer(playerName);
        AddPlayer(r, p);
        PhotonNetwork.Later(() => PhotonNetwork.OtherJoined(r, p));
        return true;
    }

    /// <summary>Another player of that name leaves its room: the local client's room first, else any
    /// room. False when there is no such player.</summary>
    public static bool RemoteLeave(string playerName)
    {
        PhotonPlayer p = FindRemote(PhotonNetwork.room, playerName);
        foreach (Room r in rooms)
        {
            p = p ?? FindRemote(r, playerName);
        }
        if (p == null)
        {
            return false;
        }
        RemovePlayer(p.room, p);
        return true;
    }

    /// <summary>The master of another room closes it, as the room screen's lock does. False when there is
    /// no such room or the local client is its master.</summary>
    public static bool RemoteClose(string roomName)
    {
        Room r = FindRoom(roomName);
        if (r == null || r.players.Exists(p => p.IsLocal && p.IsMasterClient))
        {
            return false;
        }
        r.IsOpen = false;
        return true;
    }

    /// <summary>Another player in the local client's room instantiates a networked prefab (its views
    /// owned by that player). Null when there is no such player or prefab.</summary>
    public static GameObject RemoteInstantiate(string playerName, string prefabName, Vector3 position)
    {
        PhotonPlayer p = FindRemote(PhotonNetwork.room, playerName);
        return p == null ? null : PhotonNetwork.InstantiateFor(p, prefabName, position, Quaternion.identity, null);
    }

    /// <summary>Another player in the local client's room sends an RPC to this client on the view of that
    /// object (a view's ID is the same on every client), its arguments as text. False when there is no
    /// such player, view or [PunRPC] method.</summary>
    public static bool RemoteRpc(string playerName, GameObject target, string method, string[] args)
    {
        PhotonView view = target.GetComponent<PhotonView>();
        return FindRemote(PhotonNetwork.room, playerName) != null && view != null && view.Receive(method, args);
    }

    /// <summary>Each RPC that this client sends to another player: the player who receives it, the view,
    /// the method and its arguments (the host's `remote rpcs`).</summary>
    public static event Action<PhotonPlayer, PhotonView, string, object[]> RpcSent;

    internal static void Sent(PhotonPlayer receiver, PhotonView view, string method, object[] args)
    {
        RpcSent?.Invoke(receiver, view, method, args ?? new object[0]);
    }

    static PhotonPlayer FindRemote(Room r, string playerName)
    {
        return r == null ? null : r.players.Find(p => !p.IsLocal && p.NickName == playerName);
    }

    #endregion
}
