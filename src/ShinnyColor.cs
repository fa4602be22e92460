/*
 * Pulses the Image on this object back and forth between colores[0] and colores[1], with each fade
 * taking 20 frames. FixedUpdate starts a new fade whenever cambiar shows that the last one has
 * finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShinnyColor : MonoBehaviour
{
    private Image imagen;
    private int actual;
    /// <summary>
    /// Only the first two entries are read, so the array needs at least two.
    /// </summary>
    public Color[] colores;

    private bool cambiar = true;

    // Start is called before the first frame update
    void Start()
    {
        imagen = GetComponent<Image>();
    }

    void FixedUpdate()
    {
        if (cambiar)
        {
            StartCoroutine(CambiarColor());
            cambiar = false;
        }
    }

    IEnumerator CambiarColor()
    {
        float amount = 0;
        for (int i = 0; i < 20; i++)
        {
            yield return null;
            amount += 0.05f;
            if(actual == 0)
            {
                imagen.color = Color.Lerp(colores[0], colores[1], amount);
            }
            else
            {
                imagen.color = Color.Lerp(colores[1], colores[0], amount);
            }

        }
        // Flip the direction so the next fade runs the other way.
        if(actual == 0)
        {
            actual = 1;
        }
        else
        {
            actual = 0;
        }
        cambiar = true;
    }
}
