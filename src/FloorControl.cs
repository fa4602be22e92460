/*
 * A networked floor tile that counts hits in actualIndex and mirrors them to other clients over
 * Photon RPCs. Each hit lights the tile in the hitter's material until the third hit, which hides
 * and disables it. Five seconds later the tile restores itself and asks the others to do the same.
 * CleanFloor resets the tile at once on every client.
 */
using UnityEngine;
using System.Collections;

public class FloorControl : Photon.MonoBehaviour
{

    public Material[] Materiales;
    public Material[] Materiales1;
    public int actualIndex;
    public GameObject plataforma;
    public bool invertir;
    int MyId;
    bool Octagono;
    GameObject Luz;

    [Header("Sonidos")]
    public AudioSource[] sonidos;

    void Start()
    {
        Octagono = false;
        // Expects children named Cuadrado and Luz/Light cuadrado. If either is missing, Find
        // returns null and the .gameObject access throws.
        plataforma = transform.Find("Cuadrado").gameObject;
        Luz = gameObject.transform.Find("Luz").transform.Find("Light cuadrado").gameObject;
        Luz.SetActive(false);
    }

    void Update()
    {
    }

    public void AddDamage(bool state, int IDPlayer)
    {
        MyId = IDPlayer;

        // state true only completes hiding a tile that is already broken (index 3 or more). It
        // changes no counter, sends no RPC and plays no sound.
        if(state)
        {
            if(actualIndex>=3)
            {
                plataforma.GetComponent<MeshRenderer>().enabled = false;
                GetComponent<MeshCollider>().enabled = false;
            }
        }
        else
        {
            // From a fresh tile, hits 1 and 2 show the light in Materiales1[IDPlayer], so IDPlayer
            // must be a valid index there. Hit 3 breaks the tile.
            actualIndex++;

            if (actualIndex < 3)
            {
                Luz.GetComponent<MeshRenderer>().material = Materiales1[IDPlayer];
                Luz.SetActive(true);
            }
            else
            {
                plataforma.GetComponent<MeshRenderer>().enabled = false;
                GetComponent<MeshCollider>().enabled = false;
                plataforma.SetActive(false);
                Luz.SetActive(false);
                StartCoroutine(restaurarSoloSuelo());
            }
            
            // Sends the new count so other clients show the same light or break.
            photonView.RPC("SendDamageState", PhotonTargets.Others, actualIndex, MyId);        

            // The int overload of Random.Range excludes the upper bound, so num is 0 or 1 and
            // sonidos needs at least two entries.
            int num = Random.Range(0, 2);
            sonidos[num].Play();
        }
        
      
    }

    [PunRPC]
    public void SendDamageState( int state, int IDPlayer)
    {
        actualIndex = state;

        if(actualIndex < 3)
        {
            MyId = IDPlayer;
            Luz.GetComponent<MeshRenderer>().material = Materiales1[IDPlayer];
            Luz.SetActive(true);
        }
        else
        {
            plataforma.GetComponent<MeshRenderer>().enabled = false;
            GetComponent<MeshCollider>().enabled = false;
            plataforma.SetActive(false);
            // A client receiving the broken state starts the 5-second restore too, as the hitter
            // does. Each then tells the others, who restore only a tile still broken.
            StartCoroutine(restaurarSoloSuelo());
            Luz.SetActive(false);
        }
    }

    public void RestoreFloor()
    {
        actualIndex = 0;
        Luz.SetActive(false);
        plataforma.GetComponent<MeshRenderer>().enabled = true;
        GetComponent<MeshCollider>().enabled = true;
        plataforma.SetActive(true);
    }

    IEnumerator restaurarSoloSuelo()
    {
        yield return new WaitForSeconds(5);
        RestoreFloor();
        photonView.RPC("RestoreFloorVerify", PhotonTargets.Others);
    }

    [PunRPC]
    public void RestoreFloorVerify()
    {
        // Skips a tile already back at zero with its collider on.
        if(actualIndex != 0 || !GetComponent<MeshCollider>().enabled)
        {
            RestoreFloor();
        }
    }

    public void CleanFloor()
    {
        RestoreFloor();
        photonView.RPC("CleanFloorOthers", PhotonTargets.Others);
    }
    [PunRPC]
    public void CleanFloorOthers()
    {
        RestoreFloor();
    }


}
