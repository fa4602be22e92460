/*
 * Slides each object in Objetos between paired markers and toggles a hidden group. Start hides
 * ObjertosOculta when OcultarActivarObj is set. CambiarEstado runs a ten-frame move, and at its
 * end the group is shown or hidden to match the state passed in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControlAnimacion : MonoBehaviour
{
    public GameObject ObjertosOculta;
    public bool OcultarActivarObj;
    /// <summary>
    /// InitialPos and PosTo are read at the same index as Objetos, so each needs at least as many
    /// entries.
    /// </summary>
    public GameObject[] Objetos;
    public GameObject[] InitialPos;
    public GameObject[] PosTo;
    
    
    // Start is called before the first frame update
    void Start()
    {
        if (OcultarActivarObj)
        {
            ObjertosOculta.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private IEnumerator estado(bool state)
    {
        float amount = 0f;
        for (int i = 0; i < 10; i++)
        {
            yield return null;
            amount += 0.1f;
            for (int a = 0; a < Objetos.Length; a++)
            {
                // False moves each object from InitialPos to PosTo and true moves it back, with
                // amount going from 0.1 to 1.0 between fixed markers.
                if (!state)
                {
                    Objetos[a].transform.position = Vector3.Lerp(InitialPos[a].transform.position, PosTo[a].transform.position, amount);

                }
                else
                {
                    Objetos[a].transform.position = Vector3.Lerp(PosTo[a].transform.position, InitialPos[a].transform.position, amount);
                }
                
            }
        }
        if (OcultarActivarObj)
        {
            ObjertosOculta.SetActive(state);
        }
    }
    public void CambiarEstado(bool state)
    {
        StartCoroutine(estado(state));
    }
}
