// Stands in for PUN Classic's PhotonView: a networked object's id and owner, and RPCs, which run here
// at once when their target includes this client (no other client's code runs in this process); one
// whose target includes another player goes to the server stand-in's record, and one that another
// player sends arrives through Receive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class PhotonView : UnityEngine.MonoBehaviour
{
    static readonly Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView>();
    const int FirstLocalId = 1000000;
    static int nextLocalId = FirstLocalId;

    [SerializeField] int viewIdField;

    /// <summary>The owning player's ID; 0: ownerless (the scene's, run by the master client).</summary>
    public int ownerId;

    [NonSerialized] bool registered;

    public int viewID
    {
        get { return viewIdField; }
        set
        {
            bool wasRegistered = registered;
            if (wasRegistered)
            {
                Unregister();
            }
            viewIdField = value;
            if (wasRegistered)
            {
                Register();
            }
        }
    }

    public PhotonPlayer owner { get { return PhotonNetwork.FindPlayer(ownerId); } }

    public bool isMine
    {
        get { return ownerId == 0 ? PhotonNetwork.isMasterClient : ownerId == PhotonNetwork.player.ID; }
    }

    public void TransferOwnership(int newOwnerId) { ownerId = newOwnerId; }

    public void TransferOwnership(PhotonPlayer newOwner) { ownerId = newOwner == null ? 0 : newOwner.ID; }

    public static PhotonView Find(int viewID)
    {
        PhotonView view;
        return views.TryGetValue(viewID, out view) && view != null ? view : null;
    }

    void Awake()
    {
        if (viewIdField == 0)
        {
            // Not set by the scene nor by PhotonNetwork.Instantiate: an id of this client's own, past
            // the range of player-owned ids (actor × 1000 + n).
            do
            {
                nextLocalId++;
            }
            while (views.ContainsKey(nextLocalId));
            viewIdField = nextLocalId;
        }
        Register();
    }

    void OnDestroy()
    {
        Unregister();
    }

    void Register()
    {
        registered = true;
        PhotonView holder;
        if (!views.TryGetValue(viewIdField, out holder) || holder == null)
        {
            views[viewIdField] = this;
        }
    }

    void Unregister()
    {
        registered = false;
        PhotonView view;
        if (views.TryGetValue(viewIdField, out view) && ReferenceEquals(view, this))
        {
            views.Remove(viewIdField);
        }
    }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        foreach (PhotonPlayer other in PhotonNetwork.otherPlayers)
        {
            if (target != PhotonTargets.MasterClient || other.IsMasterClient)
            {
                PhotonServer.Sent(other, this, methodName, parameters);
            }
        }
        bool here = target == PhotonTargets.All || (target == PhotonTargets.MasterClient && PhotonNetwork.isMasterClient);
        if (here)
        {
            Execute(methodName, parameters);
        }
    }

    public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
    {
        if (targetPlayer != null && targetPlayer.IsLocal)
        {
            Execute(methodName, parameters);
        }
        else if (targetPlayer != null)
        {
            PhotonServer.Sent(targetPlayer, this, methodName, parameters);
        }
    }

    /// <summary>An RPC that another client sends to this one, its arguments as text: each becomes the
    /// method's parameter type (a player of the room by name, without a trailing space; int; float;
    /// text). False when this object's scripts have no [PunRPC] method of that name taking as many.</summary>
    internal bool Receive(string methodName, string[] args)
    {
        MethodInfo rpc = Rpcs(methodName, args.Length).FirstOrDefault().Value;
        if (rpc == null)
        {
            return false;
        }
        ParameterInfo[] ps = rpc.GetParameters();
        object[] values = new object[args.Length];
        for (int i = 0; i < args.Length; i++)
        {
            values[i] = FromText(args[i], ps[i].ParameterType);
        }
        Execute(methodName, values);
        return true;
    }

    static object FromText(string text, Type type)
    {
        if (type == typeof(PhotonPlayer))
        {
            PhotonPlayer player = Array.Find(PhotonNetwork.playerList, p => p.NickName.TrimEnd() == text);
            if (player == null)
            {
                throw new ArgumentException("no player " + text + " in the room");
            }
            return player;
        }
        return Engine.Convert(text, type);
    }

    /// <summary>Every [PunRPC] method of that name and parameter count on this object's scripts.</summary>
    IEnumerable<KeyValuePair<UnityEngine.MonoBehaviour, MethodInfo>> Rpcs(string methodName, int count)
    {
        foreach (UnityEngine.MonoBehaviour script in gameObject.GetComponents<UnityEngine.MonoBehaviour>())
        {
            HashSet<MethodInfo> done = new HashSet<MethodInfo>();
            for (Type t = script.GetType(); t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == methodName && m.IsDefined(typeof(PunRPC), true)
                        && m.GetParameters().Length == count && done.Add(m.GetBaseDefinition()))
                    {
                        yield return new KeyValuePair<UnityEngine.MonoBehaviour, MethodInfo>(script, m);
                    }
                }
            }
        }
    }

    /// <summary>Runs every [PunRPC] method of that name and parameter count on this object's scripts.</summary>
    void Execute(string methodName, object[] parameters)
    {
        parameters = parameters ?? new object[0];
        int calls = 0;
        foreach (KeyValuePair<UnityEngine.MonoBehaviour, MethodInfo> rpc in Rpcs(methodName, parameters.Length))
        {
            calls++;
            try
            {
                rpc.Value.Invoke(rpc.Key, parameters);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
        if (calls == 0)
        {
            Debug.LogError("PhotonView " + viewID + " has no [PunRPC] method " + methodName + " taking " + parameters.Length + " arguments.");
        }
    }
}
