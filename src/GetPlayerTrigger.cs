using UnityEngine;

/// <summary>
/// Trigger delante del jugador: recuerda al otro jugador que esta dentro.
/// </summary>
public class GetPlayerTrigger : MonoBehaviour
{
    /// <summary>
    /// El propio jugador, que nunca es objetivo.
    /// </summary>
    public GameObject MyPlayer;
    GameObject ActualPlayer;

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player") && col.gameObject != MyPlayer)
        {
            ActualPlayer = col.gameObject;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject == ActualPlayer)
        {
            ActualPlayer = null;
        }
    }

    public GameObject GetActualPlayer()
    {
        return ActualPlayer;
    }
}
