// Stand-in for Photon PUN 1 and Photon's cloud: one local client and an in-process list of rooms.
// Other players exist only through the host hooks (AddRemotePlayer, RemoveRemotePlayer,
// AddRemoteRoom, InstantiateRemote). Callbacks go by name to every active MonoBehaviour. What
// Instantiate made is destroyed when its owner leaves or this client disconnects (PUN's clean-up).
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

[AttributeUsage(AttributeTargets.Method)]
public sealed class PunRPC : Attribute { }

public class PhotonPlayer
{
    static int s_NextId = 1;
    /// <summary>
    /// Ids come from one counter for the whole process, unlike PUN, where the server numbers the
    /// players of each room.
    /// </summary>
    public PhotonPlayer(string name) { NickName = name; ID = s_NextId++; }
    public string NickName { get; set; }
    public int ID { get; private set; }
    public override string ToString() { return "#" + ID + " '" + NickName + "'"; }
}

public class TypedLobby { }

public class RoomOptions
{
    public byte maxPlayers;
    public Hashtable customRoomProperties;
    public string[] customRoomPropertiesForLobby;
}

public class RoomInfo
{
    internal readonly List<PhotonPlayer> m_Players = new List<PhotonPlayer>();
    public string Name { get; internal set; }
    public Hashtable CustomProperties { get; internal set; } = new Hashtable();
    public byte MaxPlayers { get; internal set; }
    public bool IsOpen { get; set; } = true;
    public bool IsVisible { get; set; } = true;
    public int PlayerCount { get { return m_Players.Count; } }
}

public class Room : RoomInfo
{
    internal PhotonPlayer m_Master;
}

public struct PhotonMessageInfo { }

/// <summary>The data one copy's OnPhotonSerializeView writes, for another copy to read.</summary>
public class PhotonStream
{
    readonly Queue<object> m_Data;
    public PhotonStream(bool write, object[] incoming) { isWriting = write; m_Data = new Queue<object>(incoming ?? new object[0]); }
    public bool isWriting { get; private set; }
    public void SendNext(object value) { m_Data.Enqueue(value); }
    public object ReceiveNext() { return m_Data.Dequeue(); }
    public object[] ToArray() { return m_Data.ToArray(); }
}

public static class SceneManagerHelper
{
    public static string ActiveSceneName { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }
    public static int ActiveSceneBuildIndex { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
}

public static class PhotonNetwork
{
    static readonly List<Room> s_Rooms = new List<Room>();
    /// <summary>What Instantiate made on this client, and for whom: cleaned up when its owner or this client leaves.</summary>
    static readonly List<KeyValuePair<GameObject, PhotonPlayer>> s_Spawned = new List<KeyValuePair<GameObject, PhotonPlayer>>();
    static PhotonPlayer s_Player = new PhotonPlayer("");

    public static bool connected { get; private set; }
    public static bool connectedAndReady { get { return connected; } }
    public static bool autoJoinLobby { get; set; }
    public static Room room { get; private set; }
    public static PhotonPlayer player { get { return s_Player; } }
    public static string playerName { get { return s_Player.NickName; } set { s_Player.NickName = value; } }
    public static bool isMasterClient { get { return room != null && room.m_Master == s_Player; } }
    /// <summary>
    /// Uses local Time.time in this stub, unlike PUN, where it is the synchronized server time.
    /// </summary>
    public static double time { get { return Time.time; } }
    public static PhotonPlayer[] playerList { get { return room == null ? new[] { s_Player } : room.m_Players.ToArray(); } }

    static void Later(string callback, params object[] args) { Engine.NextFrame(() => Engine.Broadcast(callback, args)); }

    /// <summary>
    /// gameVersion is ignored and the client counts as connected at once. PUN connects
    /// asynchronously using the project's settings and gameVersion.
    /// </summary>
    public static bool ConnectUsingSettings(string gameVersion)
    {
        connected = true;
        Later("OnConnectedToMaster");
        return true;
    }

    public static bool JoinRandomRoom(Hashtable expectedProperties, byte maxPlayers)
    {
        var found = s_Rooms.FirstOrDefault(r => r.IsOpen && r.IsVisible && !Full(r)
            && (maxPlayers == 0 || r.MaxPlayers == maxPlayers)
            && (expectedProperties == null || expectedProperties.All(p => r.CustomProperties.ContainsKey(p.Key) && Equals(r.CustomProperties[p.Key], p.Value))));
        if (found == null) { Later("OnPhotonRandomJoinFailed"); return false; }
        Enter(found);
        return true;
    }

    public static bool JoinRoom(string roomName)
    {
        var found = s_Rooms.FirstOrDefault(r => r.Name == roomName);
        if (found == null || !found.IsOpen || Full(found)) { Later("OnPhotonJoinRoomFailed"); return false; }
        Enter(found);
        return true;
    }

    /// <summary>
    /// The lobby argument is ignored here.
    /// </summary>
    public static bool CreateRoom(string roomName, RoomOptions options, TypedLobby lobby)
    {
        roomName = roomName ?? Guid.NewGuid().ToString();
        if (s_Rooms.Any(r => r.Name == roomName)) { Later("OnPhotonCreateRoomFailed"); return false; }
        var created = NewRoom(roomName, options);
        created.m_Master = s_Player;
        Later("OnCreatedRoom");
        Enter(created);
        return true;
    }

    static Room NewRoom(string roomName, RoomOptions options)
    {
        var r = new Room { Name = roomName, MaxPlayers = options.maxPlayers };
        if (options.customRoomProperties != null)
            foreach (var p in options.customRoomProperties) r.CustomProperties[p.Key] = p.Value;
        s_Rooms.Add(r);
        return r;
    }

    static bool Full(Room r) { return r.MaxPlayers != 0 && r.PlayerCount >= r.MaxPlayers; }

    static void Enter(Room r)
    {
        r.m_Players.Add(s_Player);
        room = r;
        Later("OnJoinedRoom");
    }

    public static RoomInfo[] GetRoomList() { return s_Rooms.Where(r => r.IsVisible).ToArray(); }

    /// <summary>
    /// No callback is broadcast here, unlike PUN, which calls OnDisconnectedFromPhoton.
    /// </summary>
    public static void Disconnect()
    {
        if (room != null)
        {
            room.m_Players.Remove(s_Player);
            if (room.PlayerCount == 0) s_Rooms.Remove(room);
            else if (room.m_Master == s_Player) room.m_Master = room.m_Players[0];
            room = null;
        }
        connected = false;
        CleanUp(null);
    }

    /// <summary>Destroys the objects instantiated for that owner, or all of them for null.</summary>
    static void CleanUp(PhotonPlayer owner)
    {
        foreach (var s in s_Spawned.Where(s => owner == null || s.Value == owner).ToList())
        {
            if (s.Key != null) UnityEngine.Object.Destroy(s.Key);
            s_Spawned.Remove(s);
        }
    }

    public static void LoadLevel(string levelName) { UnityEngine.SceneManagement.SceneManager.LoadScene(levelName); }

    /// <summary>
    /// group is ignored and the object exists only on this client, while PUN also creates it on the
    /// other clients in the room.
    /// </summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        return Spawn(prefabName, position, rotation, s_Player);
    }

    static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, PhotonPlayer owner)
    {
        var prefab = Resources.Load(prefabName) as GameObject;
        if (prefab == null) { Debug.LogError("Failed to Instantiate prefab: " + prefabName); return null; }
        var go = Engine.Build(() => UnityEngine.Object.Instantiate(prefab, position, rotation));
        foreach (var view in go.GetComponentsInChildren<PhotonView>(true)) view.m_Owner = owner;
        s_Spawned.Add(new KeyValuePair<GameObject, PhotonPlayer>(go, owner));
        Engine.ActivateTree(go.transform);
        return go;
    }

    // ---- host hooks: the other players and their rooms ----

    /// <summary>Another player joins the current room.</summary>
    public static PhotonPlayer AddRemotePlayer(string name)
    {
        var p = new PhotonPlayer(name);
        room.m_Players.Add(p);
        Engine.Broadcast("OnPhotonPlayerConnected", p);
        return p;
    }

    /// <summary>Another player leaves the current room; the master passes on if it was that player.</summary>
    public static void RemoveRemotePlayer(string name)
    {
        var p = FindPlayer(name);
        if (p == null) return;
        room.m_Players.Remove(p);
        if (room.m_Master == p)
        {
            room.m_Master = room.m_Players[0];
            Engine.Broadcast("OnMasterClientSwitched", room.m_Master);
        }
        Engine.Broadcast("OnPhotonPlayerDisconnected", p);
        CleanUp(p);
    }

    public static PhotonPlayer FindPlayer(string name)
    {
        return room == null ? null : room.m_Players.FirstOrDefault(p => p.NickName == name);
    }

    /// <summary>A room named after the player who made it, with the properties Connect gives its rooms.</summary>
    public static void AddRemoteRoom(string owner, string mode)
    {
        var options = new RoomOptions { maxPlayers = 4, customRoomProperties = new Hashtable { { RoomProperty.Map, "Test" }, { RoomProperty.Type, mode } } };
        var r = NewRoom(owner, options);
        r.m_Players.Add(r.m_Master = new PhotonPlayer(owner));
    }

    /// <summary>Another player's PhotonNetwork.Instantiate reaching this client.</summary>
    public static GameObject InstantiateRemote(string owner, string prefabName, Vector3 position)
    {
        return Spawn(prefabName, position, Quaternion.identity, FindPlayer(owner));
    }

    public static void Reset()
    {
        s_Rooms.Clear();
        s_Spawned.Clear();
        room = null;
        connected = false;
        s_Player = new PhotonPlayer("");
    }
}
