using System.Collections;
using UnityEngine;

/// <summary>
/// Geisers del mundo 1 en el menu.
/// </summary>
public class ControlGeizer : MonoBehaviour
{
    public GameObject[] Geizers;
    public float Espera = 1f;

    public void OcultarGeizers()
    {
        for (int i = 0; i < Geizers.Length; i++)
        {
            Geizers[i].SetActive(false);
        }
    }

    /// <summary>
    /// Espera y muestra un geiser al azar.
    /// </summary>
    public IEnumerator EnableRandomGeizer()
    {
        yield return new WaitForSeconds(Espera);
        Geizers[Random.Range(0, Geizers.Length)].SetActive(true);
    }
}
