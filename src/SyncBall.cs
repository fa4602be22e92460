using UnityEngine;
using Photon;

/// <summary>
/// Posicion de una bola por la red: el dueño la envia y las copias la siguen.
/// </summary>
public class SyncBall : Photon.MonoBehaviour
{
    Vector3 realpos;

    void Start()
    {
        realpos = transform.position;
    }

    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(transform.position);
        }
        else
        {
            realpos = (Vector3)stream.ReceiveNext();
        }
    }

    void Update()
    {
        if (photonView.isMine == false)
        {
            transform.position = Vector3.Lerp(transform.position, realpos, Time.deltaTime * 5);
        }
    }

    /// <summary>
    /// Pone la bola en pos sin interpolar.
    /// </summary>
    public void UpdateSpherePos(Vector3 pos)
    {
        realpos = pos;
        transform.position = pos;
    }
}
