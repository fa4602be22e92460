using UnityEngine;

/// <summary>
/// Jugador del nivel; guarda su asiento y se lo pasa a las otras copias.
/// </summary>
public class JetPackMovement : Photon.MonoBehaviour
{
    public int MyId;

    public void SetMyID(int state)
    {
        MyId = state;
        photonView.RPC("PhotonSetMyId", PhotonTargets.Others, MyId);
    }

    [PunRPC]
    public void PhotonSetMyId(int state)
    {
        if (this.photonView.isMine == false)
        {
            MyId = state;
        }
    }
}
