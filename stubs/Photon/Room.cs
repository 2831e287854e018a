// Stands in for PUN Classic's PhotonPlayer, RoomInfo, Room, RoomOptions and TypedLobby. A Room is the
// server's room itself (one process), so every client view of a player is the same object.
using System.Collections.Generic;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>
/// Keeps rooms, players and their properties in memory. A Room holds its players and its master's
/// actor number, ForLobby hands the lobby a copy, and opening or hiding a room calls
/// PhotonServer.RoomListChanged.
/// </summary>
public class PhotonPlayer
{
    internal Room room;

    public PhotonPlayer(bool isLocal, int actorID, string name)
    {
        IsLocal = isLocal;
        ID = actorID;
        NickName = name;
        CustomProperties = new Hashtable();
    }

    /// <summary>The actor number in the current room (-1 outside a room).</summary>
    public int ID { get; internal set; }

    public string NickName { get; set; }

    public bool IsLocal { get; private set; }

    public bool IsMasterClient { get { return room != null && room.masterId == ID; } }

    public Hashtable CustomProperties { get; private set; }

    /// <summary>Merges the properties in.</summary>
    public void SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedProperties = null, bool webForward = false)
    {
        if (propertiesToSet == null)
        {
            return;
        }
        // Unlike PUN, this stub ignores expectedProperties and webForward, and it stores a null
        // value instead of removing the key.
        foreach (KeyValuePair<object, object> p in propertiesToSet)
        {
            CustomProperties[p.Key] = p.Value;
        }
    }
}

/// <summary>A room as listed in the lobby: a copy, with only the properties listed for the lobby.</summary>
public class RoomInfo
{
    internal string name;
    internal bool isOpen = true;
    internal bool isVisible = true;
    internal byte maxPlayers;
    internal int playerCount;
    internal Hashtable customProperties = new Hashtable();

    internal RoomInfo()
    {
    }

    public string Name { get { return name; } }

    public bool IsOpen { get { return isOpen; } }

    public bool IsVisible { get { return isVisible; } }

    public virtual int PlayerCount { get { return playerCount; } }

    /// <summary>0: no limit.</summary>
    public byte MaxPlayers { get { return maxPlayers; } }

    public Hashtable CustomProperties { get { return customProperties; } }
}

/// <summary>The room the local client is in; setting IsOpen or IsVisible updates the server.</summary>
public class Room : RoomInfo
{
    internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
    internal readonly string[] propsListedInLobby;
    internal int masterId;
    internal int nextActorId = 1;

    internal Room(string roomName, RoomOptions options)
    {
        name = roomName;
        isOpen = options.IsOpen;
        isVisible = options.IsVisible;
        maxPlayers = options.MaxPlayers;
        if (options.CustomRoomProperties != null)
        {
            foreach (KeyValuePair<object, object> p in options.CustomRoomProperties)
            {
                customProperties[p.Key] = p.Value;
            }
        }
        propsListedInLobby = options.CustomRoomPropertiesForLobby ?? new string[0];
    }

    public new bool IsOpen
    {
        get { return isOpen; }
        set
        {
            if (isOpen != value)
            {
                isOpen = value;
                PhotonServer.RoomListChanged();
            }
        }
    }

    public new bool IsVisible
    {
        get { return isVisible; }
        set
        {
            if (isVisible != value)
            {
                isVisible = value;
                PhotonServer.RoomListChanged();
            }
        }
    }

    public override int PlayerCount { get { return players.Count; } }

    internal bool IsFull { get { return maxPlayers != 0 && players.Count >= maxPlayers; } }

    internal RoomInfo ForLobby()
    {
        RoomInfo info = new RoomInfo
        {
            name = name,
            isOpen = isOpen,
            isVisible = isVisible,
            maxPlayers = maxPlayers,
            playerCount = players.Count,
        };
        foreach (string key in propsListedInLobby)
        {
            if (customProperties.ContainsKey(key))
            {
                info.customProperties[key] = customProperties[key];
            }
        }
        return info;
    }
}

public class RoomOptions
{
    public bool IsVisible { get; set; } = true;
    public bool IsOpen { get; set; } = true;
    public byte MaxPlayers { get; set; }
    public Hashtable CustomRoomProperties { get; set; }
    public string[] CustomRoomPropertiesForLobby { get; set; }
}

public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}
