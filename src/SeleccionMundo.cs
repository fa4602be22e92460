/*
 * Drives a world-selection screen in which ActualWorld indexes parallel arrays of models, names,
 * descriptions and level entries. ChangeWorld steps the index back or forward with wrap-around,
 * and ChangeDirectWorld jumps straight to one index. Both then show only the selected model and
 * set its name, two power icons and description. SeleccionarMundo hands off to the level entry at
 * the current index. Start calls ChangeWorld(0), which steps forward, so from an ActualWorld of 0
 * the screen opens on index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeleccionMundo : MonoBehaviour {
    public ClickTypeParty[] niveles;
    public GameObject[] Modelos;
    public int ActualWorld;
    [Header("Nombres")]
    public string[] NombresNiveles;
    public Text nombreNivel;
    [Header("Poderes")]
    public Image[] BotonesPoderes;
    public Sprite[] Nivel1;
    public Sprite[] Nivel2;
    public Sprite[] Nivel3;
    public Sprite[] Nivel4;
    [Header("Planet")]
    public ControlGeizer geizers;
    [Header("Descripciones")]
    public string[] Descripciones;
    public Text Descripcion;
	// Use this for initialization
	void Start () {
        ChangeWorld(0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ChangeWorld(int pos)
    {
        // Only -1 steps back; any other value, 0 included, steps forward.
        if (pos == -1)
        {
            ActualWorld--;
            // Wraps around: with 4 models, going back from 0 gives 3.
            if (ActualWorld < 0)
                ActualWorld = Modelos.Length - 1;
        }
        else
        {
            ActualWorld++;
            // Going forward from the last index, e.g. 3 with 4 models, returns to 0.
            if (ActualWorld > Modelos.Length - 1)
                ActualWorld = 0;
        }

        // NombresNiveles needs at least as many entries as Modelos.
        for (int i = 0; i < Modelos.Length; i++)
        {
            if (i == ActualWorld)
            {
                Modelos[i].SetActive(true);
                nombreNivel.text = NombresNiveles[i];
            }
            else
            {
                Modelos[i].SetActive(false);
            }
        }
        // Only indices 0 to 3 have power sprites; a higher index keeps the icons from the previous
        // world.
        if (ActualWorld == 0)
        {
            BotonesPoderes[0].sprite = Nivel1[0];
            BotonesPoderes[1].sprite = Nivel1[1];
        }
        else if (ActualWorld == 1)
        {
            // World 1 hides its geysers and then starts the geyser coroutine on this component.
            geizers.OcultarGeizers();
            StartCoroutine(geizers.EnableRandomGeizer());
            BotonesPoderes[0].sprite = Nivel2[0];
            BotonesPoderes[1].sprite = Nivel2[1];
        }
        else if (ActualWorld == 2)
        {
            BotonesPoderes[0].sprite = Nivel3[0];
            BotonesPoderes[1].sprite = Nivel3[1];
        }
        else if (ActualWorld == 3)
        {
            BotonesPoderes[0].sprite = Nivel4[0];
            BotonesPoderes[1].sprite = Nivel4[1];
        }
        // Descripciones is read at the same index, so it needs an entry for every model.
        Descripcion.text = Descripciones[ActualWorld];
    }

    public void ChangeDirectWorld(int pos)
    {
        // No range check here; pos must be a valid index for Modelos, Descripciones and niveles.
        ActualWorld = pos;

        for (int i = 0; i < Modelos.Length; i++)
        {
            if (i == ActualWorld)
            {
                Modelos[i].SetActive(true);
                nombreNivel.text = NombresNiveles[i];
            }
            else
            {
                Modelos[i].SetActive(false);
            }
        }
        if (ActualWorld == 0)
        {
            BotonesPoderes[0].sprite = Nivel1[0];
            BotonesPoderes[1].sprite = Nivel1[1];
        }
        else if (ActualWorld == 1)
        {
            geizers.OcultarGeizers();
            StartCoroutine(geizers.EnableRandomGeizer());
            BotonesPoderes[0].sprite = Nivel2[0];
            BotonesPoderes[1].sprite = Nivel2[1];
        }
        else if (ActualWorld == 2)
        {
            BotonesPoderes[0].sprite = Nivel3[0];
            BotonesPoderes[1].sprite = Nivel3[1];
        }
        else if (ActualWorld == 3)
        {
            BotonesPoderes[0].sprite = Nivel4[0];
            BotonesPoderes[1].sprite = Nivel4[1];
        }
        Descripcion.text = Descripciones[ActualWorld];
    }
    public void SeleccionarMundo()
    {
        // The niveles entry at ActualWorld must line up with the model that is shown.
        niveles[ActualWorld].chooseTypeParty();
    }
}
