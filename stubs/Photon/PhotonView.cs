// Stand-in for PUN 1's PhotonView and Photon.MonoBehaviour. RPCs to All, AllViaServer and
// AllBuffered run the [PunRPC] method on this GameObject now; MasterClient runs it when this
// client is master; Others reach no one here.
using System.Linq;
using System.Reflection;
using UnityEngine;

[StandIn]
public class PhotonView : UnityEngine.MonoBehaviour
{
    internal PhotonPlayer m_Owner;

    public PhotonPlayer owner { get { return m_Owner; } }

    /// <summary>Owned by the local player, or a scene object while this client is master or not in a room.</summary>
    public bool isMine
    {
        get { return m_Owner != null ? m_Owner == PhotonNetwork.player : (PhotonNetwork.room == null || PhotonNetwork.isMasterClient); }
    }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        bool here = target == PhotonTargets.All || target == PhotonTargets.AllViaServer || target == PhotonTargets.AllBuffered
            || target == PhotonTargets.AllBufferedViaServer || (target == PhotonTargets.MasterClient && PhotonNetwork.isMasterClient);
        if (here) Invoke(gameObject, methodName, parameters);
    }

    /// <summary>Runs a [PunRPC] method of the object's behaviours, as a message from the network does.</summary>
    public static void Invoke(GameObject go, string methodName, object[] parameters)
    {
        bool found = false;
        foreach (var mb in go.GetComponents<UnityEngine.MonoBehaviour>())
            for (var t = mb.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == methodName && x.GetCustomAttribute<PunRPC>() != null && x.GetParameters().Length == parameters.Length);
                if (m == null) continue;
                found = true;
                Engine.Guard(() => m.Invoke(mb, parameters));
                break;
            }
        if (!found) Debug.LogError("PhotonView on " + go.name + " has no RPC method " + methodName);
    }
}

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
    }
}

namespace ExitGames.Client.Photon
{
    public class Hashtable : System.Collections.Generic.Dictionary<object, object> { }
}
