/*
 * Rotates a platform to preset orientations at set times. Verificar takes elapsed seconds, and for
 * each entry of PosicionEnTiempo equal to that value it starts a rotation toward Posiciones at the
 * paired index from TiempoAPosicion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon;
using UnityEngine.UI;

public class PlataformaControl : Photon.MonoBehaviour {
    
    public Transform plataforma;
    public Transform[] Posiciones;
    [Header("El tiempo exacto en segundos")]
    [Header("para cambiar rotacion")]
    public int[] PosicionEnTiempo;
    [Header("Posicion de objeto - posiciones")]
    public int[] TiempoAPosicion;

    public GameControllTime Gamecrt;


    // Use this for initialization
    void Start () {
		
         
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    public void CambiarRotacion(int pos)
    {
        StartCoroutine(RotarPlataforma(pos));
    }

    IEnumerator RotarPlataforma(int posTo)
    {
        float amount = 0;

        for (int i=0; i < 100; i++)
        {
            yield return new WaitForSeconds(0.03f);
            amount += 0.01f;

            // Each step lerps from the current rotation with amount 0.01 … 1.0 over 100 waits of
            // 0.03 s, so after about 3 s the last step lands exactly on the target.
            plataforma.transform.rotation = Quaternion.LerpUnclamped(plataforma.transform.rotation, Posiciones[posTo].transform.rotation, amount);
        }
    }



    public void Verificar(int seconds)
    {
        // The two arrays are parallel, so TiempoAPosicion needs at least as many entries as
        // PosicionEnTiempo.
        for (int i=0;i<PosicionEnTiempo.Length;i++)
        {
            if (seconds== PosicionEnTiempo[i])
            {
               CambiarRotacion(TiempoAPosicion[i]);
            }
        }

    }



}
