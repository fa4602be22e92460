/*
 * The GameObject is deactivated, not destroyed, tiempo seconds (1.5 by default) after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class DestroyBomb : MonoBehaviour
{
	public float tiempo = 1.5f;
    
	void Start ()
    {
        StartCoroutine(Explotar());
	}
	
	// Update is called once per frame
	void Update ()
	{

    }

    IEnumerator Explotar()
    {
        yield return new WaitForSeconds(tiempo);
        gameObject.SetActive(false);
    }

}
