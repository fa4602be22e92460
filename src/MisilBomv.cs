/*
 * Flies an object forward after a one-second delay, hides it three seconds later, and stops it on
 * touching a Player-tagged trigger. Start runs the timing coroutine, which sets iniciar for
 * FixedUpdate to read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MisilBomv : MonoBehaviour
{
    public int vel;
    public bool iniciar;
    public GameObject Particulas;
    public GameObject Modelo;



    private void Start()
    {
        StartCoroutine(DelayStart());
    }

    private void FixedUpdate()
    {
        if(iniciar)
        {
            // Inside FixedUpdate, deltaTime is the fixed step: vel 10 at 0.02s moves 0.2 units.
            transform.Translate(Vector3.forward * vel * Time.deltaTime);
        }
        
    }
    public void SetDestination(Collider ignore)
    {
        // Needs a Collider on this object.
        Physics.IgnoreCollision(GetComponent<Collider>(), ignore);
    }

    IEnumerator DelayStart()
    {
        yield return new WaitForSeconds(1f);
        iniciar = true;
        // Deactivates four seconds after Start, even if stopped by a hit.
        yield return new WaitForSeconds(3f);
        this.gameObject.SetActive(false);
        
    }

    void OnTriggerEnter(Collider col)
    {//si collisiona con el player
        if (col.CompareTag("Player"))
        {
                Modelo.SetActive(false);//apaga el modelooo!, no queremos que no vea
                Particulas.SetActive(true);
                iniciar = false;//que deje de moverse
                if (PhotonNetwork.isMasterClient)
                {
                }
        }
    }

}
