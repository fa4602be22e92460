/*
 * Lifts a platform from DownPos to UpPos and back, with coroutines easing each leg by lerps. While
 * Acoplar is set, FixedUpdate pins the player to Centro so it rides up. SubirPlataforma also drops
 * the player toward PosCaida, releases it and mirrors the collider state to other clients by RPC.
 * SubirPlataformaPhoton only raises the platform, pauses and lowers it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ElevarPlataforma : Photon.MonoBehaviour
{
    public Transform Centro;
    bool Acoplar;
    GameObject player;
    public Transform Plataforma;
    [Header("Posiciones")]
    public Transform DownPos;
    public Transform UpPos;
    public Transform PosCaida;
    /// <summary>
    /// OcultarCollider toggles the BoxCollider on each entry's GameObject, and an entry without one
    /// throws.
    /// </summary>
    public Collider[] colliders;
    

    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
        }
        else
        {
        }
    }
    void Update()
    {
        if (!photonView.isMine) {


        }

    }


    // Use this for initialization
    void Start()
    {
        OcultarCollider(false);
    }

    void FixedUpdate()
    {
        if (Acoplar) {
            // Both entry methods assign player before setting Acoplar, so player is set here.
            player.transform.position = Centro.transform.position;          
        }
    }


    Vector3 realpos;

  

    public void SubirPlataformaPhoton(GameObject pla)
    {
        Acoplar = true;
        player = pla;
        StartCoroutine(SubirSoloPlataforma());
    }

    public void SubirPlataforma(GameObject playerGO) {
        Acoplar = true;
        player = playerGO;
        StartCoroutine(SubirObjeto());

    }

    IEnumerator SubirObjeto() {
        OcultarCollider(true);
        photonView.RPC("PhotonColliderState", PhotonTargets.Others, true);

        float amount = 0;
        for (int i = 0; i < 100; i++)
        {
            yield return new WaitForSeconds(0.02f);
            amount += 0.01f;
            // amount rises from 0.01 to 1.0 over 100 steps of 0.02 s, so the platform eases in
            // over about two seconds and ends at UpPos.
            Plataforma.transform.position = Vector3.Lerp(Plataforma.transform.position, UpPos.position, amount);
        }
        // Ends the pin so the next loop can move the player on its own.
        Acoplar = false;

        amount = 0;
        for (int i = 0; i < 30; i++)
        {
            yield return new WaitForSeconds(0.01f);
            amount += 0.01f;
            // Each lerp starts from the updated position, so the steps compound: after 30 steps
            // with fractions 0.01 to 0.30, well under 1% of the starting gap to PosCaida remains.
            player.transform.position = Vector3.Lerp(player.transform.position, PosCaida.position, amount);
        }
        // The player object must carry a DualJoystickPlayerController.
        player.GetComponent<DualJoystickPlayerController>().LiberarPlayer();
        amount = 0;
        for (int i = 0; i < 100; i++)
        {
            yield return new WaitForSeconds(0.02f);
            amount += 0.01f;
            Plataforma.transform.position = Vector3.Lerp(Plataforma.transform.position, DownPos.position, amount);
        }
        OcultarCollider(false);
        photonView.RPC("PhotonColliderState", PhotonTargets.Others, false);
    }
    IEnumerator SubirSoloPlataforma()
    {
        OcultarCollider(true);
        float amount = 0;
        for (int i = 0; i < 100; i++)
        {
            yield return new WaitForSeconds(0.02f);
            amount += 0.01f;
            Plataforma.transform.position = Vector3.Lerp(Plataforma.transform.position, UpPos.position, amount);
        }
        Acoplar = false;

        yield return new WaitForSeconds(1);

        amount = 0;
        for (int i = 0; i < 100; i++)
        {
            yield return new WaitForSeconds(0.02f);
            amount += 0.01f;
            Plataforma.transform.position = Vector3.Lerp(Plataforma.transform.position, DownPos.position, amount);
        }
        OcultarCollider(false);
    }

    public void OcultarCollider(bool state) {

        for (int a = 0; a < colliders.Length; ++a)
        {
            colliders[a].gameObject.GetComponent<BoxCollider>().enabled =state;
        }
        

    }

    [PunRPC]
    public void PhotonColliderState(bool state) {
        OcultarCollider(state);
    }

}
