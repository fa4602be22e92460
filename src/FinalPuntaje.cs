/*
 * Runs the end-of-match score screen. Start fades three backgrounds and loads the index scene. It
 * then disconnects from Photon, sends the player's score and half of it as virtual currency to
 * PlayFabControl, and counts the score and then the coins up on screen. SetPuntaje fills in the
 * four names and scores, ranks them, and sets a loot-box flag when the local player ranks first;
 * Continuar hands that flag to LootBox. With test set, Start only ranks fixed sample scores.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FinalPuntaje : Photon.MonoBehaviour
{
    /// <summary>
    /// Set by SetPuntaje only when the local player's computed rank is "1"; Continuar reads it.
    /// </summary>
    public bool LootBox;
    public Image Fondo;
    Color newColor;
    public Image Fondo1;
    Color newColor1;
    public Image Fondo2;
    Color newColor2;
    public bool LerpColor;
    
    [Header("Puntaje Objetos")]
    public GameObject puntajeCanvas;
    public Text PuntajeTotal;
    public GameObject ObjetosInternos;
    int ScorePlayer;

    [Header("Coins")]
    public GameObject BotonContinuar;
    public Transform PosInitial;
    public Transform PosToGo;
    int Coins;
    public GameObject PrefabCoins;

    [Header("Jugadores")]
    public Text[] NickNames;
    public Text[] Puntajes;
    public Text[] Posiciones;
    public bool test;
    int[] PuntajesRecibidos;
    int[] PuntajesOrdenados;

    void Start()
    {
        if (!test)
        {
            // The targets start opaque; CargarMenu later makes them transparent, and FixedUpdate
            // eases toward whichever target is current.
            newColor = new Color(Fondo.color.r, Fondo.color.g, Fondo.color.b, 1);
            newColor1 = new Color(Fondo1.color.r, Fondo1.color.g, Fondo1.color.b, 1);
            newColor2 = new Color(Fondo2.color.r, Fondo2.color.g, Fondo2.color.b, 1);
            StartCoroutine(CargarMenu());
        }
        else {
            OrdenarTest(); }
    }

    IEnumerator ActivarBoton() {

        yield return new WaitForSeconds(1);
        BotonContinuar.SetActive(true);

    }


    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so each call moves the color that
        // fraction of the remaining gap toward its target.
        Fondo.color = Color.Lerp(Fondo.color, newColor, Time.deltaTime);
        Fondo1.color = Color.Lerp(Fondo1.color, newColor1, Time.deltaTime);
        Fondo2.color = Color.Lerp(Fondo2.color, newColor2, Time.deltaTime);
    }


    IEnumerator CargarMenu()
    {

        yield return new WaitForSeconds(2);

        newColor = new Color(Fondo.color.r, Fondo.color.g, Fondo.color.b, 0);
        newColor1 = new Color(Fondo1.color.r, Fondo1.color.g, Fondo1.color.b, 0);
        newColor2 = new Color(Fondo2.color.r, Fondo2.color.g, Fondo2.color.b, 0);
        
        // Waiting on the operation resumes this coroutine only after the index scene has finished
        // loading.
        AsyncOperation async = SceneManager.LoadSceneAsync("index");

        yield return async;

        StartCoroutine(desconectarPhoton());


    }

    /// <summary>
    /// Expects names and puntajes with at least four entries, and MiPos from 0 to 3 as the local
    /// player's index; the UI arrays also need four entries.
    /// </summary>
    public void SetPuntaje(string[] names, int[] puntajes,int MiPos)
    {

        puntajeCanvas.SetActive(true);
        ScorePlayer = puntajes[MiPos];
        
        NickNames[0].text = names[0];
        NickNames[1].text = names[1];
        NickNames[2].text = names[2];
        NickNames[3].text = names[3];

        Puntajes[0].text = puntajes[0].ToString();
        Puntajes[1].text = puntajes[1].ToString();
        Puntajes[2].text = puntajes[2].ToString();
        Puntajes[3].text = puntajes[3].ToString();

        int[] ordenados = new int[4];

        int[] puntajesInt = new int[4];

        ordenados[0] = puntajes[0];
        ordenados[1] = puntajes[1];
        ordenados[2] = puntajes[2];
        ordenados[3] = puntajes[3];

        puntajesInt[0] = puntajes[0];
        puntajesInt[1] = puntajes[1];
        puntajesInt[2] = puntajes[2];
        puntajesInt[3] = puntajes[3];

        Puntajes[0].text = ordenados[0].ToString();
        Puntajes[1].text = ordenados[1].ToString();
        Puntajes[2].text = ordenados[2].ToString();
        Puntajes[3].text = ordenados[3].ToString();



        int temp = 0;
        // Comparing every pair and swapping when ordenados[i] < ordenados[j] leaves the array
        // ascending, e.g. 5,12,6,7 becomes 5,6,7,12.
        for (int i = 0; i < ordenados.Length; i++)
        {
            for (int j = 0; j < ordenados.Length; j++)
            {
                if (ordenados[i] < ordenados[j])
                {
                    temp = ordenados[i];
                    ordenados[i] = ordenados[j];
                    ordenados[j] = temp;
                }

            }

        }

        PuntajesOrdenados = ordenados;
        PuntajesRecibidos = puntajesInt;


        bool sinPosicion = true;
        for (int i = 0; i < 4; i++)
        {
            sinPosicion = true;
            for (int o = 0; o < 4; o++)
            {
                if (PuntajesRecibidos[i] == PuntajesOrdenados[o] && sinPosicion)
                {
                    // With o from 0 to 3, |o+1-5| is 4-o, so the lowest score ranks 4 and the
                    // highest ranks 1. Tied scores both take the first matching slot: two top
                    // scores of 9 in slots 2 and 3 both rank 2, and neither unlocks the loot box.
                    Posiciones[i].text = Mathf.Abs(o + 1 - 5).ToString();
                    sinPosicion = false;

                    if (MiPos == i && Posiciones[i].text == "1") {
                        LootBox = true;
                        Debug.Log("Habilitar LootBox");
                    }
                }
            }
        }
    }

    IEnumerator desconectarPhoton()
    {
        
        
        // The connection is polled each frame after Disconnect, so score and currency are sent
        // only once Photon reports it is disconnected.
        yield return new WaitForSeconds(2);
        PhotonNetwork.Disconnect();

        while (PhotonNetwork.connected)
        {
            yield return null;
        }
        Debug.Log("Photon desconectado");
        StartCoroutine(ActivarBoton());

        FindObjectOfType<PlayFabControl>().AddScore(ScorePlayer);
        // The count-up yields once per point, so for a positive score FillPoints reads Coins only
        // after the assignment below.
        StartCoroutine(FillPoints(ScorePlayer));

        // Integer division rounds down, e.g. a score of 7 gives 3 coins.
        Coins = ScorePlayer / 2;
        FindObjectOfType<PlayFabControl>().AddVirtualCurrency(Coins);
    }

    public void Continuar() {
        if (LootBox)
        {
            // Needs a LootBox object in the scene whenever the flag is set.
            FindObjectOfType<LootBox>().HabilitarLootBox(Coins);
        }
        puntajeCanvas.SetActive(false);
        ObjetosInternos.SetActive(false);
    }
    IEnumerator MostrarMoneda(int pointsInt)
    {

        int temp = 0;
        for (int i = 0; i < pointsInt; ++i) {
            yield return null;
            temp++;
            // Writes to the same PuntajeTotal text, replacing the finished score with a coin count
            // that runs from 1, one per frame.
            PuntajeTotal.text = temp.ToString();
        }

    }
    IEnumerator FillPoints(int pointsInt)
    {

        int temp = 0;
        for (int i = 0; i < pointsInt; ++i)
        {
            yield return null;
            temp++;
            PuntajeTotal.text = temp.ToString();
        }
        StartCoroutine(MostrarMoneda(Coins));
    }

    /// <summary>
    /// Ranks the sample scores 5, 12, 6 and 7 as 4, 1, 3 and 2 with the same sort and rank steps as
    /// SetPuntaje, leaving out names, the loot box and the score field.
    /// </summary>
    public void OrdenarTest() {

        int[] ordenados = new int[4];

        int[] puntajesInt = new int[4];

        ordenados[0] = 5;
        ordenados[1] = 12;
        ordenados[2] = 6;
        ordenados[3] =7;

        puntajesInt[0] = 5;
        puntajesInt[1] = 12;
        puntajesInt[2] = 6;
        puntajesInt[3] = 7;

        Puntajes[0].text = ordenados[0].ToString();
        Puntajes[1].text = ordenados[1].ToString();
        Puntajes[2].text = ordenados[2].ToString();
        Puntajes[3].text = ordenados[3].ToString();



        int temp = 0;
        for (int i = 0; i < ordenados.Length; i++)
        {
            for (int j = 0; j < ordenados.Length; j++)
            {
                if (ordenados[i] < ordenados[j])
                {
                    temp = ordenados[i];
                    ordenados[i] = ordenados[j];
                    ordenados[j] = temp;
                }

            }

        }

        PuntajesOrdenados = ordenados;
        PuntajesRecibidos = puntajesInt;


        bool sinPosicion = true;
        for (int i = 0; i < 4; i++)
        {
            sinPosicion = true;
            for (int o = 0; o < 4; o++)
            {
                if (PuntajesRecibidos[i] == PuntajesOrdenados[o] && sinPosicion)
                {
                    Posiciones[i].text = Mathf.Abs(o + 1-5).ToString();
                    sinPosicion = false;
                }
            }
        }
    }

}
