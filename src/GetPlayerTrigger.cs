using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Trigger delante del jugador: recuerda a los otros jugadores que estan dentro.
/// </summary>
public class GetPlayerTrigger : MonoBehaviour
{
    /// <summary>
    /// El propio jugador, que nunca es objetivo.
    /// </summary>
    public GameObject MyPlayer;
    List<GameObject> ActualPlayers = new List<GameObject>();

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player") && col.gameObject != MyPlayer)
        {
            ActualPlayers.Add(col.gameObject);
        }
    }

    void OnTriggerExit(Collider col)
    {
        ActualPlayers.Remove(col.gameObject);
    }

    /// <summary>
    /// El ultimo jugador que entro y sigue dentro, o null si no queda ninguno.
    /// </summary>
    public GameObject GetActualPlayer()
    {
        return ActualPlayers.Count > 0 ? ActualPlayers[ActualPlayers.Count - 1] : null;
    }
}
