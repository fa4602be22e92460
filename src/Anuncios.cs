using UnityEngine;

/// <summary>
/// Monedas del jugador que muestra el menu.
/// </summary>
public class Anuncios : MonoBehaviour
{
    private int monedas;

    public void SetCoinsStart(int coins)
    {
        monedas = coins;
    }

    public int GetCoins()
    {
        return monedas;
    }
}
