/*
 * Keeps the match clock and the scores of seats 1 to 4, and hands the result to FinalPuntaje when
 * time runs out. SetMyIdControl starts the clock. Each second the countdown text updates and any
 * PlataformaControl is told the elapsed seconds. At the end, owner nicknames are read from the
 * GameController-tagged PlayerIdPos objects, and the results object is kept across the next scene
 * load.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reloj de la partida y puntaje de los cuatro asientos (va en "CanvasTiempo").
/// </summary>
public class GameControllTime : MonoBehaviour
{
    [Header("Tiempo en segundos")]
    public int TiempoPartida = 60;
    public Text TiempoTexto;

    [Header("Puntajes 1 a 4")]
    public Text[] PuntajesTexto;
    public int[] Puntajes = new int[4];

    [Header("Resultados")]
    public FinalPuntaje Final;

    private int MyId;
    private bool iniciado;

    /// <summary>
    /// Guarda el asiento local e inicia el reloj una sola vez.
    /// </summary>
    public void SetMyIdControl(int id)
    {
        MyId = id;
        if (!iniciado)
        {
            iniciado = true;
            StartCoroutine(Reloj());
        }
    }

    public void ControlPuntaje(int id)
    {
        ControlPuntajeBomb(id, 1);
    }

    public void ControlPuntajeBomb(int id, int puntos)
    {
        // Seats are one-based, so seat 1 is index 0. A seat outside 1 to 4 throws
        // IndexOutOfRangeException.
        Puntajes[id - 1] += puntos;
        PuntajesTexto[id - 1].text = Puntajes[id - 1].ToString();
    }

    IEnumerator Reloj()
    {
        // With 60 seconds, the text shows 59 after the first second and 0 after the last, and then
        // FinPartida runs.
        for (int segundos = 1; segundos <= TiempoPartida; segundos++)
        {
            yield return new WaitForSeconds(1);
            TiempoTexto.text = (TiempoPartida - segundos).ToString();

            PlataformaControl plataforma = FindObjectOfType<PlataformaControl>();
            if (plataforma != null)
            {
                plataforma.Verificar(segundos);
            }
        }
        FinPartida();
    }

    /// <summary>
    /// Los resultados salen del canvas y se quedan al cargar "index".
    /// </summary>
    void FinPartida()
    {
        // Seats with no owner keep an empty name.
        string[] nombres = { "", "", "", "" };
        foreach (GameObject id in GameObject.FindGameObjectsWithTag("GameController"))
        {
            PlayerIdPos pos = id.GetComponent<PlayerIdPos>();
            if (pos != null && pos.IDpos >= 1 && pos.IDpos <= 4 && pos.photonView.owner != null)
            {
                nombres[pos.IDpos - 1] = pos.photonView.owner.NickName;
            }
        }

        // DontDestroyOnLoad only keeps root objects, so Final is detached first.
        Final.transform.SetParent(null);
        DontDestroyOnLoad(Final.gameObject);
        Final.gameObject.SetActive(true);
        Final.SetPuntaje(nombres, Puntajes, MyId - 1);
    }
}
