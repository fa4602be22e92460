using UnityEngine;

/// <summary>
/// Pantalla de espera hasta que el jugador empieza.
/// </summary>
public class WaitPlayers : MonoBehaviour
{
    public GameObject Pantalla;

    public void Ocultarme()
    {
        Pantalla.SetActive(false);
    }
}
