/*
 * Counts down to an expiration time shown as separate hours, minutes and seconds texts. SetTime
 * splits the gap between expiration and server time into hours, with days folded in, plus minutes
 * and seconds. Update subtracts frame time from the seconds and borrows from minutes and then
 * hours each time the seconds reach zero. It stops at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class CronometroDoblePuntos : MonoBehaviour
{

    public float segundos;
    bool cronometro;
    public int minutos, horas;
    [Header("Textos")]
    public Text minutosText, HorasText, segundosText;
    public GameObject crono;

    public void SetTime(System.DateTime expiration, System.DateTime ServerTime)
    {
        crono.SetActive(true);
        System.TimeSpan ts = expiration - ServerTime;
        Debug.Log("Día: " + ts.Days + " Hora: " + ts.Hours + " Minutos: " + ts.Minutes + " Seconds: " + ts.Seconds);
        segundos = ts.Days * 24 * 60 * 60 + ts.Hours * 60 * 60 + ts.Minutes * 60 + ts.Seconds;
        cronometro = true;
        segundos = ts.Seconds;
        minutos = ts.Minutes;
        // Days are folded into hours, so 1 day and 2 hours shows as 26.
        horas = ts.Days * 24 + ts.Hours;

        minutosText.text = minutos.ToString();
        HorasText.text = horas.ToString();
        segundosText.text = ((int)segundos).ToString();
    }

    void Update()
    {
        if (cronometro)
        {
            segundos -= Time.deltaTime;
            segundosText.text = ((int)segundos).ToString();
            // For example, with horas 1 and minutos 0, seconds reaching zero drops minutos to -1.
            // The clock then borrows an hour, giving horas 0, minutos 59, and seconds refilled to
            // 60.
            if (segundos <= 0)
            {
                minutos -= 1;
                if (minutos < 0 && segundos <= 0)
                {
                    if (horas >= 1) { horas--; minutos = 59; }
                    else
                    {
                        horas = 0;
                        minutos = 0;
                        segundos = 0;
                        // With no hours left to borrow, everything is pinned at zero and the
                        // countdown stops.
                        cronometro = false;
                    }
                    HorasText.text = horas.ToString();
                }
                minutosText.text = minutos.ToString();
                segundos = 60;
            }
        }
    }

    public void OcultarCronometro()
    {
        crono.SetActive(false);
    }

}
