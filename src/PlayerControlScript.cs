using UnityEngine;
using Photon;

public class PlayerControlScript : Photon.MonoBehaviour
{
    Vector3 direccion;
    int amount;
    public int fuerza;

    Vector3 realpos=new Vector3(0,0,0);
    Quaternion realrot=new Quaternion(0,0,0,0);

    /// <summary>
    /// The reader must receive values in the same order they are written, rotation first and
    /// position second.
    /// </summary>
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if(stream.isWriting)
        {
            stream.SendNext(transform.rotation);
            stream.SendNext(transform.position);
        }else
        {
            realrot = (Quaternion)stream.ReceiveNext();
            realpos = (Vector3)stream.ReceiveNext();
        }

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       // Remote copies ease toward the last received state instead of snapping to it.
       if (photonView.isMine==false)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, realrot, Time.deltaTime);
            transform.position = Vector3.Lerp(transform.position, realpos, Time.deltaTime);
        }
    }

    private void FixedUpdate() {
        // Only the owner's body is pushed by this client's keys; remote copies follow the stream.
        if (photonView.isMine == false) return;
        // Force is applied from the previous step's input, so a key takes effect one physics step
        // later and the push carries on for one step after release.
        GetComponent<Rigidbody>().AddRelativeForce(direccion * amount);
        // Only one key counts at a time, checked in the order A, W, S, D.
        if (Input.GetKey(KeyCode.A))
        {
            direccion = Vector3.left;
            amount = fuerza;

        }
        else if (Input.GetKey(KeyCode.W))
        {
            direccion = Vector3.forward;
            amount = fuerza;

        }
        else if  (Input.GetKey(KeyCode.S))
        {
            direccion = -Vector3.forward;
            amount = fuerza;

        }
        else if (Input.GetKey(KeyCode.D))
        {
            direccion = Vector3.right;
            amount = fuerza;

        }
        else
        {
            amount = 0;
        }

    }
}
