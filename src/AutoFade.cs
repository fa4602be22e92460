using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fundido de pantalla: la Image de este objeto pasa a negro o vuelve a transparente.
/// Hay uno por escena que hace fundidos.
/// </summary>
public class AutoFade : MonoBehaviour
{
    public static AutoFade m_Instance;

    /// <summary>
    /// Alfa que cambia en cada frame.
    /// </summary>
    public float velocidad = 0.05f;

    private Image imagen;

    void Awake()
    {
        m_Instance = this;
        imagen = GetComponent<Image>();
    }

    /// <summary>
    /// 1 oscurece la pantalla, -1 la vuelve a mostrar.
    /// </summary>
    public void BeginFade(int direction)
    {
        StopAllCoroutines();
        StartCoroutine(Fundido(direction));
    }

    IEnumerator Fundido(int direction)
    {
        float alfa = imagen.color.a;
        while ((direction > 0 && alfa < 1) || (direction < 0 && alfa > 0))
        {
            yield return null;
            alfa = Mathf.Clamp01(alfa + direction * velocidad);
            imagen.color = new Color(0, 0, 0, alfa);
        }
    }
}
