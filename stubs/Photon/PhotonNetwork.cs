// Stands in for PUN Classic's PhotonNetwork (the client API that the game calls) and its small types:
// PhotonTargets, CloudRegionCode, PhotonLogLevel, CustomAuthenticationType, AuthenticationValues.
// Requests go to the in-process PhotonServer; their answers come back as callbacks on a later frame,
// broadcast to every active behaviour that has the method.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public enum PhotonTargets { All, Others, MasterClient }

public enum CloudRegionCode { eu, us, asia, jp, au, usw, sa, cae, kr, @in, ru, rue, none }

public enum PhotonLogLevel { ErrorsOnly, Informational }

/// <summary>
/// Only two of the authentication types that PUN defines are present here.
/// </summary>
public enum CustomAuthenticationType : byte { Steam = 1, None = byte.MaxValue }

public class AuthenticationValues
{
    public CustomAuthenticationType AuthType { get; set; } = CustomAuthenticationType.None;

    /// <summary>"key=value&amp;key2=value2", as AddAuthParameter builds it.</summary>
    public string AuthGetParameters { get; set; }

    public void AddAuthParameter(string key, string value)
    {
        // A null value is sent as an empty one here, whereas PUN passes it to
        // Uri.EscapeDataString, which throws on null.
        string pair = Uri.EscapeDataString(key) + "=" + Uri.EscapeDataString(value ?? "");
        AuthGetParameters = string.IsNullOrEmpty(AuthGetParameters) ? pair : AuthGetParameters + "&" + pair;
    }

    /// <summary>The value of a parameter, or null.</summary>
    internal string GetParameter(string key)
    {
        foreach (string pair in (AuthGetParameters ?? "").Split('&'))
        {
            int eq = pair.IndexOf('=');
            if (eq > 0 && Uri.UnescapeDataString(pair.Substring(0, eq)) == key)
            {
                return Uri.UnescapeDataString(pair.Substring(eq + 1));
            }
        }
        return null;
    }
}

public static class PhotonNetwork
{
    enum State { Disconnected, Connecting, Master, Joining, InRoom, Leaving, ToMaster, Disconnecting }

    static State state;
    static List<Action> queue;
    static bool roomListPending;
    static RoomInfo[] roomList;
    static Dictionary<int, int> lastViewNumber;
    static List<KeyValuePair<GameObject, int>> instantiated;

    public static bool autoJoinLobby;
    public static bool automaticallySyncScene;
    public static PhotonLogLevel logLevel;
    public static AuthenticationValues AuthValues;

    static PhotonNetwork()
    {
        Engine.BeforeFrame += Dispatch;
        Init();
    }

    static void Init()
    {
        state = State.Disconnected;
        queue = new List<Action>();
        roomListPending = false;
        roomList = new RoomInfo[0];
        lastViewNumber = new Dictionary<int, int>();
        instantiated = new List<KeyValuePair<GameObject, int>>();
        autoJoinLobby = true;
        automaticallySyncScene = false;
        logLevel = PhotonLogLevel.ErrorsOnly;
        AuthValues = null;
        player = new PhotonPlayer(true, -1, "");
        insideLobby = false;
    }

    #region Delivery

    /// <summary>Runs the action at the start of the next frame, like a network answer.</summary>
    internal static void Later(Action action)
    {
        queue.Add(action);
    }

    static void Dispatch()
    {
        List<Action> due = queue;
        queue = new List<Action>();
        foreach (Action action in due)
        {
            action();
        }
    }

    static void Send(string callback, params object[] args)
    {
        Engine.Broadcast(callback, args);
    }

    #endregion

    #region State

    public static PhotonPlayer player { get; private set; }

    public static string playerName
    {
        get { return player.NickName; }
        set { player.NickName = value; }
    }

    public static bool connected
    {
        get { return state != State.Disconnected && state != State.Connecting && state != State.Disconnecting; }
    }

    public static bool insideLobby { get; private set; }

    public static Room room { get { return player.room; } }

    public static bool inRoom { get { return player.room != null; } }

    public static bool isMasterClient { get { return player.IsMasterClient; } }

    /// <summary>The players of the current room by ID, the local one included.</summary>
    public static PhotonPlayer[] playerList
    {
        get { return room == null ? new[] { player } : room.players.ToArray(); }
    }

    public static PhotonPlayer[] otherPlayers
    {
        get { return Array.FindAll(playerList, p => !p.IsLocal); }
    }

    public static int countOfPlayersOnMaster { get { return PhotonServer.CountOfPlayersOnMaster; } }

    public static int countOfPlayersInRooms { get { return PhotonServer.CountOfPlayersInRooms; } }

    /// <summary>The round trip of a call to the in-process server, in ms (at least 1).</summary>
    public static int GetPing()
    {
        System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
        PhotonServer.Echo();
        watch.Stop();
        return Math.Max(1, (int)Math.Ceiling(watch.Elapsed.TotalMilliseconds));
    }

    /// <summary>The rooms listed in the lobby at its last update.</summary>
    public static RoomInfo[] GetRoomList()
    {
        return (RoomInfo[])roomList.Clone();
    }

    internal static PhotonPlayer FindPlayer(int id)
    {
        if (id == 0)
        {
            return null;
        }
        if (room == null)
        {
            return player.ID == id ? player : null;
        }
        return room.players.Find(p => p.ID == id);
    }

    #endregion

    #region Connection

    public static bool ConnectToBestCloudServer(string gameVersion)
    {
        return Connect(CloudRegionCode.none, gameVersion);
    }

    public static bool ConnectToRegion(CloudRegionCode region, string gameVersion)
    {
        if (region == CloudRegionCode.none)
        {
            Debug.LogError("ConnectToRegion needs a region.");
            return false;
        }
        return Connect(region, gameVersion);
    }

    static bool Connect(CloudRegionCode region, string gameVersion)
    {
        if (state != State.Disconnected)
        {
            return false;
        }
        state = State.Connecting;
        AuthenticationValues auth = AuthValues;
        Later(() =>
        {
            if (state != State.Connecting)
            {
                return;
            }
            Send("OnConnectedToPhoton");
            if (state != State.Connecting)
            {
                return;
            }
            string refusal = PhotonServer.Connect(region, auth);
            if (refusal != null)
            {
                state = State.Disconnected;
                Send("OnCustomAuthenticationFailed", refusal);
                Send("OnDisconnectedFromPhoton");
                return;
            }
            if (logLevel >= PhotonLogLevel.Informational)
            {
                // As PUN logs at this level: where the client landed, and how it signed in.
                Debug.Log("Connected to the master server of region " + PhotonServer.ConnectedRegion + (PhotonServer.ConnectedToBest ? " (best region)" : "") + ", authentication: " + (auth == null ? CustomAuthenticationType.None : auth.AuthType) + ".");
            }
            ArriveOnMaster();
        });
        return true;
    }

    static void ArriveOnMaster()
    {
        state = State.Master;
        if (autoJoinLobby)
        {
            EnterLobby();
        }
        else
        {
            Send("OnConnectedToMaster");
        }
    }

    public static void Disconnect()
    {
        if (state == State.Disconnected || state == State.Disconnecting)
        {
            return;
        }
        state = State.Disconnecting;
        Later(() =>
        {
            bool wasInRoom = inRoom;
            bool wasInLobby = insideLobby;
            if (wasInRoom)
            {
                LeaveServerRoom();
            }
            insideLobby = false;
            roomList = new RoomInfo[0];
            state = State.Disconnected;
            if (wasInRoom)
            {
                Send("OnLeftRoom");
            }
            if (wasInLobby)
            {
                Send("OnLeftLobby");
            }
            Send("OnDisconnectedFromPhoton");
        });
    }

    #endregion

    #region Lobby

    /// <summary>
    /// The typed lobby is ignored here, because the room list comes from a single server list
    /// rather than from the requested lobby as in PUN.
    /// </summary>
    public static bool JoinLobby(TypedLobby typedLobby)
    {
        if (state != State.Master || insideLobby)
        {
            return false;
        }
        Later(() =>
        {
            if (state == State.Master && !insideLobby)
            {
                EnterLobby();
            }
        });
        return true;
    }

    static void EnterLobby()
    {
        insideLobby = true;
        Send("OnJoinedLobby");
        SendRoomList();
    }

    /// <summary>The server's note that a listed room changed: the lobby gets the list next frame.</summary>
    internal static void RoomListChanged()
    {
        if (insideLobby && !roomListPending)
        {
            roomListPending = true;
            Later(() =>
            {
                roomListPending = false;
                if (insideLobby)
                {
                    SendRoomList();
                }
            });
        }
    }

    static void SendRoomList()
    {
        roomList = PhotonServer.ListRooms();
        Send("OnReceivedRoomListUpdate");
    }

    #endregion

    #region Rooms

    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (state != State.Master)
        {
            return false;
        }
        state = State.Joining;
        // The typedLobby argument is ignored, so the room is not created in the given lobby as it
        // would be in PUN.
        RoomOptions options = roomOptions ?? new RoomOptions();
        Later(() =>
        {
            if (state != State.Joining)
            {
                return;
            }
            Room created = PhotonServer.CreateRoom(roomName, options);
            if (created == null)
            {
                state = State.Master;
                Send("OnPhotonCreateRoomFailed", (object)new object[] { (short)32766, "A game with the specified id already exist." });
                return;
            }
            EnterRoom(created);
        });
        return true;
    }

    /// <summary>False when the request can't go out: no name, not on the master server, or already
    /// joining or in a room.</summary>
    public static bool JoinRoom(string roomName)
    {
        if (state != State.Master || string.IsNullOrEmpty(roomName))
        {
            return false;
        }
        state = State.Joining;
        Later(() =>
        {
            if (state != State.Joining)
            {
                return;
            }
            Room found = PhotonServer.FindRoom(roomName);
            object[] refusal = PhotonServer.JoinRefusal(found);
            if (refusal != null)
            {
                state = State.Master;
                Send("OnPhotonJoinRoomFailed", (object)refusal);
                return;
            }
            EnterRoom(found);
        });
        return true;
    }

    static void EnterRoom(Room joined)
    {
        PhotonServer.AddPlayer(joined, player);
        state = State.InRoom;
        lastViewNumber.Clear();
        bool wasInLobby = insideLobby;
        insideLobby = false;
        if (wasInLobby)
        {
            Send("OnLeftLobby");
        }
        Send("OnJoinedRoom");
    }

    /// <summary>
    /// The becomeInactive argument is ignored, and the player is always removed, whereas PUN keeps
    /// the player inactive in the room when the room's PlayerTTL allows a return.
    /// </summary>
    public static bool LeaveRoom(bool becomeInactive = true)
    {
        if (state != State.InRoom)
        {
            return false;
        }
        state = State.Leaving;
        Later(() =>
        {
            if (state != State.Leaving)
            {
                return;
            }
            LeaveServerRoom();
            state = State.ToMaster;
            Send("OnLeftRoom");
            // Back to the master server, which answers on a later frame.
            Later(() =>
            {
                if (state == State.ToMaster)
                {
                    ArriveOnMaster();
                }
            });
        });
        return true;
    }

    /// <summary>The local player leaves its room on the server; the objects it instantiated go.</summary>
    static void LeaveServerRoom()
    {
        PhotonServer.RemovePlayer(room, player);
        player.ID = -1;
        foreach (KeyValuePair<GameObject, int> made in instantiated)
        {
            if (made.Key != null)
            {
                UnityEngine.Object.Destroy(made.Key);
            }
        }
        instantiated.Clear();
    }

    /// <summary>Another player left the local client's room (delivered on a later frame).</summary>
    internal static void OtherLeft(Room left, PhotonPlayer other, PhotonPlayer newMaster)
    {
        if (room != left)
        {
            return;
        }
        foreach (KeyValuePair<GameObject, int> made in instantiated.FindAll(m => m.Value == other.ID))
        {
            instantiated.Remove(made);
            if (made.Key != null)
            {
                UnityEngine.Object.Destroy(made.Key);
            }
        }
        Send("OnPhotonPlayerDisconnected", other);
        if (newMaster != null)
        {
            Send("OnMasterClientSwitched", newMaster);
        }
    }

    internal static void OtherJoined(Room joined, PhotonPlayer other)
    {
        if (room == joined && other.room == joined)
        {
            Send("OnPhotonPlayerConnected", other);
        }
    }

    /// <summary>The master client removes another player from the room.</summary>
    public static bool CloseConnection(PhotonPlayer kickPlayer)
    {
        if (!isMasterClient || kickPlayer == null || kickPlayer.IsLocal)
        {
            return false;
        }
        Room current = room;
        // Here the server removes the kicked player from the room directly, whereas PUN sends the
        // player's client an event that makes it disconnect itself.
        Later(() =>
        {
            if (room == current && kickPlayer.room == current)
            {
                PhotonServer.RemovePlayer(current, kickPlayer);
            }
        });
        return true;
    }

    public static void LoadLevel(string levelName)
    {
        // This only loads the scene, whereas PUN also pauses the message queue while loading and,
        // with automaticallySyncScene, stores the level in the room properties so other clients
        // load it too.
        SceneManager.LoadScene(levelName);
    }

    #endregion

    #region Instantiate

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data = null)
    {
        if (!inRoom)
        {
            Debug.LogError("PhotonNetwork.Instantiate(" + prefabName + ") needs a room.");
            return null;
        }
        // The group is ignored and the data never reaches the copy, whereas in PUN the data
        // becomes the instantiationData of the new object's PhotonViews.
        return InstantiateFor(player, prefabName, position, rotation, data);
    }

    /// <summary>A copy of the Resources prefab whose views get new ids (owner ID × 1000 + n), owned by owner.</summary>
    internal static GameObject InstantiateFor(PhotonPlayer owner, string prefabName, Vector3 position, Quaternion rotation, object[] data)
    {
        GameObject prefab = Resources.Load<GameObject>(prefabName);
        if (prefab == null)
        {
            Debug.LogError("PhotonNetwork.Instantiate: no prefab named " + prefabName + " in Resources.");
            return null;
        }
        // The ids go on the prefab's views for the copy to take (so its Awake sees them), then back.
        PhotonView[] templates = prefab.GetComponentsInChildren<PhotonView>(true);
        int[] savedIds = new int[templates.Length];
        int[] savedOwners = new int[templates.Length];
        for (int i = 0; i < templates.Length; i++)
        {
            savedIds[i] = templates[i].viewID;
            savedOwners[i] = templates[i].ownerId;
            templates[i].viewID = NewViewId(owner.ID);
            templates[i].ownerId = owner.ID;
        }
        GameObject go;
        try
        {
            go = UnityEngine.Object.Instantiate(prefab, position, rotation);
        }
        finally
        {
            for (int i = 0; i < templates.Length; i++)
            {
                templates[i].viewID = savedIds[i];
                templates[i].ownerId = savedOwners[i];
            }
        }
        instantiated.Add(new KeyValuePair<GameObject, int>(go, owner.ID));
        return go;
    }

    static int NewViewId(int ownerId)
    {
        int n;
        lastViewNumber.TryGetValue(ownerId, out n);
        do
        {
            n++;
        }
        while (PhotonView.Find(ownerId * 1000 + n) != null);
        lastViewNumber[ownerId] = n;
        return ownerId * 1000 + n;
    }

    #endregion
}
