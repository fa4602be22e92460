/*
 * Builds a character's look from one integer choice per equipment slot and mirrors it to other
 * Photon clients. On the owning client, Start runs Init, which fills the choices from PlayerPrefs
 * in CargarDatos. FindObjects then spawns a guide prefab on each named bone with the chosen armor
 * prefab inside it, swaps body materials (and ship and bike materials in the menu), and sends the
 * choices as a space-separated string through the EquiparViewArmor RPC. Other clients decode that
 * string with SepararArray and AjustarIndices in EquiparView and run the same FindObjects pass,
 * which sends nothing because they are not the owner. ObjetosEquipar, ObjetosInstanciados and the
 * Equipado, EquiparMenu and TimesEquiped fields tie the passes together, and in the menu later
 * passes end with a per-slot rebuild through ActualizarSolos and ActualizarParte.
 */
using UnityEngine;

public class LoadEquipment : Photon.MonoBehaviour
{
    /// <summary>
    /// Chosen index per slot, in NombreVar's order: 0 pecho, 1 hombros, 2 femur, 3 brazos, 4
    /// misiles, 5 botas, 6 pelos, 7 zapatos, 8 guantes, 9 trajes, 10 NaveNave, 11 NaveProteccion,
    /// 12 MotoMotor, 13 MotoAsiento, 14 MotoDetalle. A value of -1 makes FindObjects skip an armor
    /// slot. For slots 7 to 14, FindObjects turns -1 into 0 and writes it back, so after a pass
    /// only slots 0 to 6 can still hold -1. After EquiparView the array can hold 16 entries, and
    /// the last one matches no slot.
    /// </summary>
    public int [] ObjetosEquipar;
    /// <summary>
    /// Scratch index shared by every branch of FindObjects and ActualizarParte. Each branch sets it
    /// from ObjetosEquipar or pos just before indexing its prefab or material array, so after a
    /// call it holds the value of the last branch that ran.
    /// </summary>
    public int IndexToInstance;
    /// <summary>
    /// Slot names, also used as the PlayerPrefs keys that CargarDatos reads. Start and Init replace
    /// this 11-entry array with a 15-entry one, so NombreVar and ObjetosEquipar line up index by
    /// index.
    /// </summary>
    public string[] NombreVar = new string[11];
	/// <summary>
	/// Spawned guide objects indexed [slot][side], where side 0 is the left or only piece and side
	/// 1 the right. Each armor branch reads the old entry to decide what to remove, then stores the
	/// new guide here. Only rows 0, 1, 2, 3, 5 and 6 are written.
	/// </summary>
	private GameObject[] [] ObjetosInstanciados;
    /// <summary>
    /// Becomes true at the end of the first FindObjects pass. Until then, FindObjects never removes
    /// earlier guides.
    /// </summary>
    public bool Equipado;
	/// <summary>
	/// When false, FindObjects leaves earlier guides in place, turns the chest 180 instead of 200
	/// degrees and skips ship and bike materials. When true, later passes also end with the
	/// per-slot rebuild.
	/// </summary>
	public bool EquiparMenu;
	/// <summary>
	/// Root whose whole hierarchy, inactive children included, FindObjectInside searches for bones
	/// and the Body mesh. It has to be assigned before any pass runs.
	/// </summary>
	public GameObject MyObject;
	/// <summary>
	/// Counts finished FindObjects passes. It is raised as the very last step of a pass, so it
	/// reads 0 throughout the first one.
	/// </summary>
	private int TimesEquiped;

    //variables de armadura
    [Header("Misiles")]
    public GameObject[] Misiles;
    /// <summary>
    /// The armor prefab arrays are indexed by the slot's chosen value. LongitudOpciones uses their
    /// lengths as the valid range for incoming values, and the chosen prefab is spawned under the
    /// guide's child named object.
    /// </summary>
    [Header("Armadura Pecho")]
    public GameObject[] Pecho;
    [Header("Armadura Hombros")]
    public GameObject[] Hombros;
    [Header("Armadura Femur")]
    public GameObject[] Femur;
    [Header("Armadura Brazo")]
    public GameObject[] Brazo;
    [Header("Armadura Botas")]
    public GameObject[] Botas;
    [Header("Armadura Pelos")]
    public GameObject[] Pelos;
    
    //Variables de cuerpo
    [Header("Textura Zapatos")]
    public Material[] Zapatos;
    /// <summary>
    /// Zapatos goes into material index 1 of Body's SkinnedMeshRenderer, Guantes into index 2 and
    /// Trajes into index 0. That renderer therefore needs at least three materials.
    /// </summary>
    [Header("Textura Guantes")]
    public Material[] Guantes;
    [Header("Textura Trajes")]
    public Material[] Trajes;

    //Variables de Nave
    [Header("Textura Nave-Nave")]
    public Material[] NaveNave;
    [Header("Textura Nave-Accesorio")]
    public Material[] NaveAccesorio;

    //Variables Moto
    [Header("Textura Moto Motor")]
    public Material[] MotoMotorMat;
    [Header("Textura Moto Asiento")]
    public Material[] MotoAsientoMat;
    [Header("Textura Moto Detalle")]
    public Material[] MotoDetalleMat;

    /// <summary>
    /// FindObjects and ActualizarParte overwrite the bone and Body references below with
    /// FindObjectInside on every pass, so values set in the Inspector are replaced.
    /// </summary>
    [Header("Partes Encontradas")]
    public GameObject BotaIzquierdaPos;
    public GameObject BotaDerechaPos;
    public GameObject PiernaIzquierdaPos;
    public GameObject PiernaDerechaPos;
    public GameObject BrazoIzquierdoPos;
    public GameObject BrazoDerechoPos;
    public GameObject Hombros1Pos;
    public GameObject Hombros2Pos;
    public GameObject PechoPos;
    public GameObject PeloPos;
    public GameObject BodyObject;
    /// <summary>
    /// NaveMotor and NaveAcc are not searched for, so they must be assigned. Their MeshRenderer
    /// gets the slot 10 and 11 materials only while EquiparMenu is true.
    /// </summary>
    [Header("Nave")]
    public GameObject NaveMotor;
    public GameObject NaveAcc;
    /// <summary>
    /// MotoMotor and MotoMotor1 both receive the slot 12 material, and MotoAsiento receives the
    /// slot 13 one, again only in the menu.
    /// </summary>
    [Header("Moto")]
    public GameObject MotoMotor;
    public GameObject MotoMotor1;
    public GameObject MotoAsiento;
    public GameObject MotoDetalle;
    /// <summary>
    /// Template row that Start clones into rows 0 to 8 of ObjetosInstanciados, so its length sets
    /// how many sides each slot can record. The right-hand writes need at least two entries. With
    /// fewer, FindObjects swallows the failed write while ActualizarParte throws.
    /// </summary>
    public GameObject[] TempObj;
	/// <summary>
	/// Set by the first accepted EquiparView call. Every later string is ignored, so a remote copy
	/// applies only the first loadout it receives.
	/// </summary>
	private bool verificarEquipar;

    /// <summary>
    /// Runs on every copy of the character. Only the owner goes on to load saved choices; other
    /// copies keep all-zero choices until the owner's string arrives through EquiparViewArmor.
    /// </summary>
    void Start()
    {
        // Only rows 0–8 are filled, each with its own copy of TempObj, so an entry written for one
        // slot is never read back by another. Rows 9 and 10 stay null, and indexing them throws.
        ObjetosInstanciados = new GameObject[11][];
        for (int i = 0; i < 9; i++)
            ObjetosInstanciados[i] = (GameObject[])TempObj.Clone();

        // Init builds the same table again, so both copies must change together if a slot is added
        // or moved.
        NombreVar = new string[15];
        NombreVar[14] = "MotoDetalle";
        NombreVar[13] = "MotoAsiento";
        NombreVar[12] = "MotoMotor";
        NombreVar[11] = "NaveProteccion";
        NombreVar[10] = "NaveNave";
        NombreVar[9] = "trajes";
        NombreVar[8] = "guantes";
        NombreVar[7] = "zapatos";
        NombreVar[6] = "pelos";
        NombreVar[5] = "botas";
        NombreVar[4] = "misiles";
        NombreVar[3] = "brazos";
        NombreVar[2] = "femur";
        NombreVar[1] = "hombros";
        NombreVar[0] = "pecho";

        // Sized from NombreVar, so it has 15 entries.
        ObjetosEquipar = new int[NombreVar.Length];

        ObjetosEquipar[0] = 0;
        ObjetosEquipar[1] = 0;
        ObjetosEquipar[2] = 0;
        ObjetosEquipar[3] = 0;
        ObjetosEquipar[4] = 0;
        ObjetosEquipar[5] = 0;
        ObjetosEquipar[6] = 0;
        ObjetosEquipar[7] = 0;
        ObjetosEquipar[8] = 0;
        ObjetosEquipar[9] = 0;
        ObjetosEquipar[10] = 0;
        ObjetosEquipar[11] = 0;
        ObjetosEquipar[12] = 0;
        ObjetosEquipar[13] = 0;
        ObjetosEquipar[14] = 0;
        // Only the owner runs Init, so only the owner reads PlayerPrefs and, at the end of
        // FindObjects, broadcasts its loadout.
        if (photonView.isMine)
        {
            Init();
        }

    }

	/// <summary>
	/// Resets names and choices, then loads and applies the saved choices. Calling it again starts
	/// from zeros; CargarDatos then sets each slot from its key or to -1, and a new FindObjects
	/// pass runs.
	/// </summary>
	public void Init(){
		NombreVar = new string[15];
        NombreVar[14] = "MotoDetalle";
        NombreVar[13] = "MotoAsiento";
        NombreVar[12] = "MotoMotor";
        NombreVar[11] = "NaveProteccion";
        NombreVar[10] = "NaveNave";
        NombreVar[9] = "trajes";
        NombreVar[8] = "guantes";
        NombreVar[7] = "zapatos";
        NombreVar[6] = "pelos";
        NombreVar[5] = "botas";
        NombreVar[4] = "misiles";
        NombreVar[3] = "brazos";
        NombreVar[2] = "femur";
        NombreVar[1] = "hombros";
        NombreVar[0] = "pecho";

        // Recreating the array here also drops a 16th entry that EquiparView may have left.
        // CargarDatos depends on that, because it reads NombreVar at every index of
        // ObjetosEquipar.
        ObjetosEquipar = new int[NombreVar.Length];

        ObjetosEquipar[0] = 0;
        ObjetosEquipar[1] = 0;
        ObjetosEquipar[2] = 0;
        ObjetosEquipar[3] = 0;
        ObjetosEquipar[4] = 0;
        ObjetosEquipar[5] = 0;
        ObjetosEquipar[6] = 0;
        ObjetosEquipar[7] = 0;
        ObjetosEquipar[8] = 0;
        ObjetosEquipar[9] = 0;
        ObjetosEquipar[10] = 0;
        ObjetosEquipar[11] = 0;
        ObjetosEquipar[12] = 0;
        ObjetosEquipar[13] = 0;
        ObjetosEquipar[14] = 0;
		CargarDatos();
	}

	/// <summary>
	/// Applies a loadout string sent by the owner. For example, the 15 values " 2 0 -1 ..." become
	/// 16 ints, are range-checked by AjustarIndices, stored, and applied by FindObjects. The pass
	/// sends nothing back because this copy is not the owner.
	/// </summary>
	public void EquiparView(string objetos){
		int[] tempObjArray = SepararArray(objetos);
		// The string is split before the length check; an ignored string leaves ObjetosEquipar as
		// it is.
		if(objetos.Length>1 && !verificarEquipar){
			ObjetosEquipar = AjustarIndices(tempObjArray);
			// The flag is set before FindObjects runs, so any later string is ignored even if this
			// pass throws partway.
			verificarEquipar = true;
			FindObjects();
		}
	}

	/// <summary>
	/// Builds a loadout as long as the longer of the input and NombreVar, treating missing entries
	/// as -1. Slots with a known option count are range-checked. An out-of-range value becomes -1
	/// for slots 0 to 6, so the armor is skipped, and 0, the first option, for slots 7 to 13.
	/// </summary>
	private int[] AjustarIndices(int[] indices){
		int[] resultado = new int[Mathf.Max(indices.Length, NombreVar.Length)];
		for (int i = 0; i < resultado.Length; i++) {
			int valor = i < indices.Length ? indices[i] : -1;
			int limite = LongitudOpciones(i);
			if (limite >= 0 && (valor < 0 || valor >= limite)) {
				// Example with Pecho.Length 3: a 5 at slot 0 becomes -1, while a 2 stays 2. With
				// Zapatos.Length 4, a -1 at slot 7 becomes 0. Slots 4 and 14 and index 15 get
				// limit -1 and pass through unchanged.
				valor = (i >= 7) ? 0 : -1;
			}
			resultado[i] = valor;
		}
		return resultado;
	}

	/// <summary>
	/// Maps a slot to the length of its prefab or material array, or to -1 when there is nothing to
	/// check against (4, 14 and anything past 14), which makes AjustarIndices keep the value as it
	/// is. An empty array gives 0, so every value in that slot counts as out of range.
	/// </summary>
	private int LongitudOpciones(int tipo){
		switch (tipo) {
			case 0: return Pecho.Length;
			case 1: return Hombros.Length;
			case 2: return Femur.Length;
			case 3: return Brazo.Length;
			case 5: return Botas.Length;
			case 6: return Pelos.Length;
			case 7: return Zapatos.Length;
			case 8: return Guantes.Length;
			case 9: return Trajes.Length;
			case 10: return NaveNave.Length;
			case 11: return NaveAccesorio.Length;
			case 12: return MotoMotorMat.Length;
			case 13: return MotoAsientoMat.Length;
			default: return -1;
		}
	}

	/// <summary>
	/// Splits on single spaces and parses every token except the first into position i-1. The last
	/// position is never written and stays 0. Example: " 2 0 x" gives the tokens "", "2", "0", "x"
	/// and returns [2, 0, -1, 0].
	/// </summary>
	public int [] SepararArray(string Numeros){		
		string[] numbers = Numeros.Split(new char[] {' '}); //split your string into an array.

		Debug.Log(Numeros);
		Debug.Log(numbers);

		// A new array as long as the token count; the current loadout is left as it is.
		int[] valores = new int [numbers.Length]; //create an int array the same length as your number of numbers.
		// Tokens from index 1 up to the last token are parsed.
		for (int i = 1; i < numbers.Length; i ++) {
			int valor;
			// A token that is not an integer becomes -1. Two spaces in a row give an empty token,
			// which fails to parse and pushes every later value one slot to the right: " 2  0"
			// yields [2, -1, 0, 0].
			valores [i-1] = int.TryParse(numbers [i], out valor) ? valor : -1;
			Debug.Log("String["+i+"] : "+valores[i-1]);
		}
		
		Debug.Log ("datos separados: "+Numeros);
		return valores;
	}

	/// <summary>
	/// Writes each choice preceded by a space, so [2, 0, -1] becomes " 2 0 -1". The leading space
	/// produces the empty first token that SepararArray skips, which keeps the two methods in step.
	/// </summary>
	public string GetArrayArmor(){
		string separatedData = string.Empty;

		for (int i = 0; i < ObjetosEquipar.Length; i++) {
			separatedData = separatedData +" "+ ObjetosEquipar[i];
		}
		return separatedData;
	}

    void Update()
    {

    }
    /// <summary>
    /// Each slot takes its saved int when its key exists and -1 otherwise, so with no saved data
    /// every armor slot is skipped and slots 7 to 14 later become 0. Saved values are not
    /// range-checked here, so a stored index beyond its array throws when FindObjects uses it.
    /// </summary>
    public void CargarDatos() {
        for (int i = 0; i < ObjetosEquipar.Length; i++)
        {
            if (PlayerPrefs.HasKey(NombreVar[i]))
            {
                ObjetosEquipar[i] = PlayerPrefs.GetInt(NombreVar[i]);
                Debug.Log("Cargando datos guardados de : " + NombreVar[i] + " el index es: " + i);
            }
            else
            {
                ObjetosEquipar[i] = -1;
            }
        }
        FindObjects();
    }
	//funcion para encontrar partes del cuerpo e instanciar la ropa en ellas.
    public void FindObjects() {
        // Each branch overwrites both locals before reading them.
        GameObject ObjectTemp = this.gameObject;
        GameObject ObjectTemp2 = this.gameObject;
        //Buscar objetos botas
        
        if (ObjetosEquipar[5] != -1)
        {
            // Every armor branch runs the same steps. It finds the bone and, when in the menu
            // after a first pass, removes the previous guide. It then spawns a new guide from
            // Resources under ArmadurasGuia, records it and parents it to the bone at unit scale.
            // Finally it spawns the chosen prefab under the guide's child named object.
            IndexToInstance = ObjetosEquipar[5];

            //Buscar bota Izquierda botas
            BotaIzquierdaPos = FindObjectInside("Base HumanLCalf");
            
            // Unity's comparison treats an already destroyed guide as null, so the check skips it.
            // The empty catch swallows other failures, such as a null row or a missing bone, and
            // execution moves on to the spawn.
            try
            {
                if (ObjetosInstanciados[5][0] != null && EquiparMenu && Equipado)
                {
                    Destroy(ObjetosInstanciados[5][0].gameObject);
                    // Also removes the bone's direct child that carries the guide's name;
                    // Transform.Find with a plain name looks only at direct children.
                    if (BotaIzquierdaPos.transform.Find("BotaIzquierda") && EquiparMenu && Equipado)
                    {
                        Destroy(BotaIzquierdaPos.transform.Find("BotaIzquierda").gameObject);
                    }
                }
            }
            catch (System.Exception e)
            {

            }
            // The name set next must match the strings that this removal step and ActualizarParte
            // look for, or old guides are not found.
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/BotaIzquierda"), BotaIzquierdaPos.transform.position, BotaIzquierdaPos.transform.rotation) as GameObject;
            ObjectTemp.name = "BotaIzquierda";
            try
            {
                ObjetosInstanciados[5][0] = ObjectTemp;
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp.transform.SetParent(BotaIzquierdaPos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            // An IndexToInstance outside Botas throws here, after the left guide has already been
            // spawned and recorded.
            ObjectTemp2 = Instantiate(Botas[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);

            IndexToInstance = ObjetosEquipar[5];
            //Buscar bota Derecha
            BotaDerechaPos = FindObjectInside("Base HumanRCalf");
            try
            {
                if (ObjetosInstanciados[5][1] != null && EquiparMenu && Equipado)
                {
                    Destroy(ObjetosInstanciados[5][1].gameObject);
                    if (BotaDerechaPos.transform.Find("BotaDerecha") && EquiparMenu && Equipado)
                    {
                        Destroy(BotaDerechaPos.transform.Find("BotaDerecha").gameObject);
                    }
                }
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/BotaDerecha"), BotaDerechaPos.transform.position, BotaDerechaPos.transform.rotation) as GameObject;
            ObjectTemp.name = "BotaDerecha";
            try
            {
                // Side 1 needs TempObj to have at least two entries. A shorter row throws here,
                // and the catch lets the spawn continue without recording.
                ObjetosInstanciados[5][1] = ObjectTemp;
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp.transform.SetParent(BotaDerechaPos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Botas[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);
        }
        //Buscar objetos femures

        if (ObjetosEquipar[2] != -1)
        {
            IndexToInstance = ObjetosEquipar[2];

            //Buscar Pierna Izquierda del femur
            PiernaIzquierdaPos = FindObjectInside("Base HumanLThigh");
            try
            {
                if (ObjetosInstanciados[2][0] != null && EquiparMenu && Equipado)
                {
                    Destroy(ObjetosInstanciados[2][0].gameObject);
                    if (PiernaIzquierdaPos.transform.Find("PiernaIzquierda") && EquiparMenu && Equipado)
                    {
                        Destroy(PiernaIzquierdaPos.transform.Find("PiernaIzquierda").gameObject);
                    }
                }
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/PiernaIzquierda"), PiernaIzquierdaPos.transform.position, PiernaIzquierdaPos.transform.rotation) as GameObject;
            ObjectTemp.name = "PiernaIzquierda";
            try
            {
                ObjetosInstanciados[2][0] = ObjectTemp;
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp.transform.SetParent(PiernaIzquierdaPos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Femur[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);

            IndexToInstance = ObjetosEquipar[2];
            //Buscar pierna Derecha del Femur
            PiernaDerechaPos = FindObjectInside("Base HumanRThigh");
            try
            {
                if (ObjetosInstanciados[2][1] != null && EquiparMenu && Equipado)
                {
                    Destroy(ObjetosInstanciados[2][1].gameObject);
                    if (PiernaDerechaPos.transform.Find("PiernaDerecha") && EquiparMenu && Equipado)
                    {
                        Destroy(PiernaDerechaPos.transform.Find("PiernaDerecha").gameObject);
                    }
                }
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/PiernaDerecha"), PiernaDerechaPos.transform.position, PiernaDerechaPos.transform.rotation) as GameObject;
            ObjectTemp.name = "PiernaDerecha";
            try
            {
                ObjetosInstanciados[2][1] = ObjectTemp;
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp.transform.SetParent(PiernaDerechaPos.transform);
            
            // The negative Y scale combined with a half turn about the local X axis leaves Y as it
            // was and negates Z, so this guide ends up mirrored along its local Z axis compared
            // with an unscaled one.
            ObjectTemp.transform.localScale = new Vector3(1, -1, 1);
            ObjectTemp.transform.Rotate(Vector3.left * 180);

            ObjectTemp2 = Instantiate(Femur[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);
        }
        //Buscar objetos brazo

        if (ObjetosEquipar[3] != -1)
        {
            IndexToInstance = ObjetosEquipar[3];

            //Buscar Brazo Izquierdo del Brazo
            BrazoIzquierdoPos = FindObjectInside("Base HumanLForearm");
            try
            {
                if (ObjetosInstanciados[3][0] != null && EquiparMenu && Equipado)
                {
                    Destroy(ObjetosInstanciados[3][0].gameObject);
                    if (BrazoIzquierdoPos.transform.Find("BrazoIzquierdo") && EquiparMenu && Equipado)
                    {
                        Destroy(BrazoIzquierdoPos.transform.Find("BrazoIzquierdo").gameObject);
                    }
                }
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/BrazoIzquierdo"), BrazoIzquierdoPos.transform.position, BrazoIzquierdoPos.transform.rotation) as GameObject;
            ObjectTemp.name = "BrazoIzquierdo";
            try
            {
                ObjetosInstanciados[3][0] = ObjectTemp;
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp.transform.SetParent(BrazoIzquierdoPos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Brazo[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);

            IndexToInstance = ObjetosEquipar[3];
            //Buscar Brazo derecho
            BrazoDerechoPos = FindObjectInside("Base HumanRForearm");
            try
            {
                if (ObjetosInstanciados[3][1] != null && EquiparMenu && Equipado)
                {
                    Destroy(ObjetosInstanciados[3][1].gameObject);
                    if (BrazoDerechoPos.transform.Find("BrazoDerecho") && EquiparMenu && Equipado)
                    {
                        Destroy(BrazoDerechoPos.transform.Find("BrazoDerecho").gameObject);
                    }
                }
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/BrazoDerecho"), BrazoDerechoPos.transform.position, BrazoDerechoPos.transform.rotation) as GameObject;
            ObjectTemp.name = "BrazoDerecho";
            try
            {
                ObjetosInstanciados[3][1] = ObjectTemp;
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp.transform.SetParent(BrazoDerechoPos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Brazo[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);
        }
        
        //Buscar objetos hombros
        
        if (ObjetosEquipar[1] != -1)
        {
            // Both shoulder guides are named Hombros, so a search by name cannot tell left from
            // right. That includes the lookup at the end of this pass.
            IndexToInstance = ObjetosEquipar[1];

            //Buscar Hombro izquierdo del hombro
            Hombros1Pos = FindObjectInside("Base HumanLUpperarm");
            try
            {
                if (ObjetosInstanciados[1][0] != null && EquiparMenu && Equipado)
                {
                    Destroy(ObjetosInstanciados[1][0].gameObject);
                    if (Hombros1Pos.transform.Find("Hombros") && EquiparMenu && Equipado)
                    {
                        Destroy(Hombros1Pos.transform.Find("Hombros").gameObject);
                    }
                }
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/Hombros"), Hombros1Pos.transform.position, Hombros1Pos.transform.rotation) as GameObject;
            ObjectTemp.name = "Hombros";
            try
            {
                ObjetosInstanciados[1][0] = ObjectTemp;
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp.transform.SetParent(Hombros1Pos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Hombros[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);
            // Only the left shoulder armor gets this half turn. The right one is instead mirrored
            // by negating the Z offset of the guide's object child.
            ObjectTemp2.transform.Rotate(Vector3.left * 180);
            
            
            //Buscar hombro derecho
            Hombros2Pos = FindObjectInside("Base HumanRUpperarm");
            try
            {
                // Unlike the other branches, the recorded right guide is removed here on every
                // pass, whether in the menu or not. When the entry is null, reaching gameObject
                // throws and the empty catch swallows it.
                Destroy(ObjetosInstanciados[1][1].gameObject);
            }
            catch (System.Exception e)
            {

            }
            try
            {
                if (ObjetosInstanciados[1][1] != null && EquiparMenu && Equipado)
                {
                    Debug.Log("Eliminadno Hombro");
                    Destroy(ObjetosInstanciados[1][1].gameObject);
                    if (Hombros2Pos.transform.Find("Hombros") && EquiparMenu && Equipado)
                    {
                        Destroy(Hombros2Pos.transform.Find("Hombros").gameObject);
                        Debug.Log("Eliminadno Hombro Inside");
                    }
                }
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/Hombros"), Hombros2Pos.transform.position, Hombros2Pos.transform.rotation) as GameObject;
            ObjectTemp.name = "Hombros";
            try
            {
                ObjetosInstanciados[1][1] = ObjectTemp;
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp.transform.SetParent(Hombros2Pos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Hombros[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);
            // The Z offset is negated after the armor is attached, so guide child and armor move
            // together. For example, an object child at local Z 0.2 ends at -0.2; X and Y are
            // kept.
            ObjectTemp.transform.Find("object").transform.localPosition = new Vector3(ObjectTemp.transform.Find("object").transform.localPosition.x, ObjectTemp.transform.Find("object").transform.localPosition.y, ObjectTemp.transform.Find("object").transform.localPosition.z *-1);
        }
        //Buscar objetos pecho
        
        if (ObjetosEquipar[0] != -1)
        {
            IndexToInstance = ObjetosEquipar[0];

            //Buscar pecho
            PechoPos = FindObjectInside("Base HumanSpine3");
            try
            {
                if (ObjetosInstanciados[0][0] != null && EquiparMenu && Equipado)
                {
                    Destroy(ObjetosInstanciados[0][0].gameObject);
                    if (PechoPos.transform.Find("Pecho") && EquiparMenu && Equipado)
                    {
                        Destroy(PechoPos.transform.Find("Pecho").gameObject);
                    }
                }
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/Pecho"), PechoPos.transform.position, PechoPos.transform.rotation) as GameObject;
            ObjectTemp.name = "Pecho";
            try
            {
                ObjetosInstanciados[0][0] = ObjectTemp;
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp.transform.SetParent(PechoPos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Pecho[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);
            // Rotate adds to whatever turn the prefab already has. ActualizarParte always uses 200
            // degrees, the value used here only in the menu.
            if(EquiparMenu)
                ObjectTemp2.transform.Rotate(Vector3.forward * 200);
            else
                ObjectTemp2.transform.Rotate(Vector3.forward * 180);
        }
        //Buscar objetos pelos
        
        if (ObjetosEquipar[6] != -1)
        {
            // Hair uses a single guide, Cabeza, on the head bone, so only side 0 of its row is
            // used.
            IndexToInstance = ObjetosEquipar[6];
            //Buscar cabeza
            PeloPos = FindObjectInside("Base HumanHeadBone001");
            try
            {
                if (ObjetosInstanciados[6][0] != null && EquiparMenu && Equipado)
                {
                    Destroy(ObjetosInstanciados[6][0].gameObject);
                    if (PeloPos.transform.Find("Cabeza") && EquiparMenu && Equipado)
                    {
                        Destroy(PeloPos.transform.Find("Cabeza").gameObject);
                    }
                }
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/Cabeza"), PeloPos.transform.position, PeloPos.transform.rotation) as GameObject;
            ObjectTemp.name = "Cabeza";
            try
            {
                ObjetosInstanciados[6][0] = ObjectTemp;
            }
            catch (System.Exception e)
            {

            }
            ObjectTemp.transform.SetParent(PeloPos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Pelos[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);
        }

        
        //Objetos de la ropa
        if (ObjetosEquipar[7] == -1)
        {
            // Clothing, ship and bike slots always end up with a value: -1 becomes 0 and is
            // written back. The string sent below therefore carries 0 for them, and
            // ActualizarSolos treats them as chosen.
            ObjetosEquipar[7] = 0;
            IndexToInstance = 0;
        }
        else
        {
            IndexToInstance = ObjetosEquipar[7];
        }
        
        BodyObject = FindObjectInside("Body");
        // Index 1 takes the shoe material while indices 0 and 2 are copied from the current ones.
        // The materials getter returns a copy of the array, so the change appears only once the
        // whole array is assigned back.
        Material[] tempMats = new Material[] { BodyObject.GetComponent<SkinnedMeshRenderer>().materials[0], Zapatos[IndexToInstance], BodyObject.GetComponent<SkinnedMeshRenderer>().materials[2] };
        BodyObject.GetComponent<SkinnedMeshRenderer>().materials = tempMats;
        Debug.Log("Equipando zapatos inicio");

        if (ObjetosEquipar[8] == -1)
        {
            ObjetosEquipar[8] = 0;
            IndexToInstance = 0;
        }
        else
        {
            IndexToInstance = ObjetosEquipar[8];
        }
        
        BodyObject = FindObjectInside("Body");
        // Reads the materials the shoe step just assigned, so index 1 keeps the new shoes while
        // index 2 takes the gloves. The suit step below keeps both in the same way.
        Material[] tempMats2 = new Material[] { BodyObject.GetComponent<SkinnedMeshRenderer>().materials[0], BodyObject.GetComponent<SkinnedMeshRenderer>().materials[1], Guantes[IndexToInstance] };
        BodyObject.GetComponent<SkinnedMeshRenderer>().materials = tempMats2;
        Debug.Log("Equipando Guantes inicio");

        if (ObjetosEquipar[9] == -1)
        {
            ObjetosEquipar[9] = 0;
            IndexToInstance = 0;
        }
        else
        {
            IndexToInstance = ObjetosEquipar[9];
        }

        
        BodyObject = FindObjectInside("Body");
        Material[] tempMats3 = new Material[] { Trajes[IndexToInstance], BodyObject.GetComponent<SkinnedMeshRenderer>().materials[1], BodyObject.GetComponent<SkinnedMeshRenderer>().materials[2] };
        BodyObject.GetComponent<SkinnedMeshRenderer>().materials = tempMats3;
        Debug.Log("Equipando Traje inicio");

        //Objetos de la Nave
        if (ObjetosEquipar[10] == -1)
        {
            ObjetosEquipar[10] = 0;
            IndexToInstance = 0;
        }
        else
        {
            IndexToInstance = ObjetosEquipar[10];
        }

        // Outside the menu the value is still normalized and sent to other clients, but no ship or
        // bike renderer is changed.
        if(EquiparMenu){
			Debug.Log("Equipando Nave Nave " + IndexToInstance);
            NaveMotor.GetComponent<MeshRenderer>().material = NaveNave[IndexToInstance];
            Debug.Log("Equipando Nave Nave");
        }

        // Slot 11 is the only one also checked against its upper bound here. With NaveAccesorio of
        // length 3, a stored 5 becomes 0 and is written back. Slots 10, 12 and 13 check only for
        // -1, so a value that is too large throws when EquiparMenu is true.
        if (ObjetosEquipar[11] == -1 || ObjetosEquipar[11] >= NaveAccesorio.Length)
        {
            ObjetosEquipar[11] = 0;
            IndexToInstance = 0;
        }
        else
        {
            IndexToInstance = ObjetosEquipar[11];
        }
        if (EquiparMenu){
			Debug.Log("Equipando Nave Accesorio en posicion: "+IndexToInstance);
            NaveAcc.GetComponent<MeshRenderer>().material = NaveAccesorio[IndexToInstance];
            Debug.Log("Equipando Nave Accesorio");
        }
            
        //Objetos de la Moto
        if (ObjetosEquipar[12] == -1)
        {
            ObjetosEquipar[12] = 0;
            IndexToInstance = 0;
        }
        else
        {
            IndexToInstance = ObjetosEquipar[12];
        }

        if (EquiparMenu){
            MotoMotor.GetComponent<MeshRenderer>().material = MotoMotorMat[IndexToInstance];
			MotoMotor1.GetComponent<MeshRenderer>().material =MotoMotorMat[IndexToInstance];
            Debug.Log("Equipando Moto Motor");
        }

        if (ObjetosEquipar[13] == -1)
        {
            ObjetosEquipar[13] = 0;
            IndexToInstance = 0;
        }
        else
        {
            IndexToInstance = ObjetosEquipar[13];
        }

        if (EquiparMenu){
            MotoAsiento.GetComponent<MeshRenderer>().material = MotoAsientoMat[IndexToInstance];
            Debug.Log("Equipando Moto Motor");
        }

        if (ObjetosEquipar[14] == -1)
        {
            ObjetosEquipar[14] = 0;
            IndexToInstance = 0;
        }
        else
        {
            IndexToInstance = ObjetosEquipar[14];
        }

        if (EquiparMenu){
            Debug.Log("Equipando Moto Motor");
        }

        // Marks the first pass as done, so later menu passes remove earlier guides before spawning
        // new ones.
        Equipado = true;
		if (photonView.isMine) {
			// The receiving copies run EquiparView and then FindObjects, where isMine is false.
			// This send is skipped there, so the loadout does not bounce back to the owner.
			photonView.RPC("EquiparViewArmor",PhotonTargets.Others,GetArrayArmor());
		}
        // From the second pass in the menu onward, one shoulder guide of this character, if any,
        // is destroyed and every slot is rebuilt with ActualizarSolos. This runs after the full
        // pass above.
        if (EquiparMenu && TimesEquiped >= 1)
        {
            // FindObjectInside walks the hierarchy on each call, so this lookup runs twice. It
            // returns the first object named Hombros in that order, which may be either shoulder
            // guide.
            if (FindObjectInside("Hombros") != null)
                Destroy(FindObjectInside("Hombros"));
			ActualizarSolos();
        }
		TimesEquiped++;
    }

	/// <summary>
	/// Calls ActualizarParte for every slot that has a choice, passing its current index.
	/// </summary>
	public void ActualizarSolos(){
		// Slots holding -1 are skipped, and after FindObjects only slots 0 to 6 can hold it. A
		// 16th entry is passed on as well but matches no branch in ActualizarParte.
		for (int i = 0; i < ObjetosEquipar.Length; i++) {
			if (ObjetosEquipar[i] != -1)
				ActualizarParte(i,ObjetosEquipar[i]);
		}
	}

    /// <summary>
    /// Rebuilds one slot from index pos, following the steps of the matching FindObjects branch. It
    /// differs in three ways: the old guide is found by name on the bone and removed regardless of
    /// EquiparMenu and Equipado, pos is not range-checked, and no exception is caught.
    /// </summary>
    public void ActualizarParte(int tipoObjeto, int pos) {
        GameObject ObjectTemp = this.gameObject;
        GameObject ObjectTemp2 = this.gameObject;
        //Buscar objetos botas
        if (tipoObjeto == 5)
        {
            IndexToInstance = pos;

            //Buscar bota Izquierda botas
            BotaIzquierdaPos = FindObjectInside("Base HumanLCalf");
            // Nothing is removed unless a guide is recorded for this side and a child with the
            // guide's name sits directly under the bone.
            if (ObjetosInstanciados[5][0] != null && BotaIzquierdaPos.transform.Find("BotaIzquierda") && BotaIzquierdaPos.transform.childCount >= 1)
            {
                Destroy(BotaIzquierdaPos.transform.Find("BotaIzquierda").gameObject);
            }

            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/BotaIzquierda"), BotaIzquierdaPos.transform.position, BotaIzquierdaPos.transform.rotation) as GameObject;
            ObjectTemp.name = "BotaIzquierda";
            ObjetosInstanciados[5][0] = ObjectTemp;
            ObjectTemp.transform.SetParent(BotaIzquierdaPos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Botas[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);
            
            //Buscar bota Derecha
            BotaDerechaPos = FindObjectInside("Base HumanRCalf");
            
            if (ObjetosInstanciados[5][1] != null && BotaDerechaPos.transform.Find("BotaDerecha") && BotaDerechaPos.transform.childCount >= 1)
            {
                Destroy(BotaDerechaPos.transform.Find("BotaDerecha").gameObject);
            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/BotaDerecha"), BotaDerechaPos.transform.position, BotaDerechaPos.transform.rotation) as GameObject;
            ObjectTemp.name = "BotaDerecha";
            // This write is not wrapped in a try, so a row shorter than two entries throws here
            // and stops the rebuild.
            ObjetosInstanciados[5][1] = ObjectTemp;
            ObjectTemp.transform.SetParent(BotaDerechaPos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Botas[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);

        }

        //Buscar objetos femures
        
        if (tipoObjeto == 2)
        {
            IndexToInstance = pos;

            //Buscar Pierna Izquierda del femur
            PiernaIzquierdaPos = FindObjectInside("Base HumanLThigh");
            
            if (ObjetosInstanciados[2][0] != null && PiernaIzquierdaPos.transform.Find("PiernaIzquierda") && PiernaIzquierdaPos.transform.childCount >= 1)
            {
                Destroy(PiernaIzquierdaPos.transform.Find("PiernaIzquierda").gameObject);
            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/PiernaIzquierda"), PiernaIzquierdaPos.transform.position, PiernaIzquierdaPos.transform.rotation) as GameObject;
            ObjectTemp.name = "PiernaIzquierda";
            ObjetosInstanciados[2][0] = ObjectTemp;
            ObjectTemp.transform.SetParent(PiernaIzquierdaPos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Femur[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);
            
            //Buscar pierna Derecha del Femur
            PiernaDerechaPos = FindObjectInside("Base HumanRThigh");
            
            if (ObjetosInstanciados[2][1] != null && PiernaDerechaPos.transform.Find("PiernaDerecha") && PiernaDerechaPos.transform.childCount >= 1)
            {
                Destroy(PiernaDerechaPos.transform.Find("PiernaDerecha").gameObject);
            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/PiernaDerecha"), PiernaDerechaPos.transform.position, PiernaDerechaPos.transform.rotation) as GameObject;
            ObjectTemp.name = "PiernaDerecha";
            ObjetosInstanciados[2][1] = ObjectTemp;
            ObjectTemp.transform.SetParent(PiernaDerechaPos.transform);
            // Here the right thigh guide keeps plain unit scale and no extra turn, whereas
            // FindObjects gives it a negative Y scale and a half turn about X.
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Femur[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);
        }
        //Buscar objetos brazo
        
        if (tipoObjeto == 3)
        {
            IndexToInstance = pos;

            //Buscar Brazo Izquierdo del Brazo
            BrazoIzquierdoPos = FindObjectInside("Base HumanLForearm");
          
            if (ObjetosInstanciados[3][0] != null && BrazoIzquierdoPos.transform.Find("BrazoIzquierdo") && BrazoIzquierdoPos.transform.childCount >= 1)
            {
                Destroy(BrazoIzquierdoPos.transform.Find("BrazoIzquierdo").gameObject);
            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/BrazoIzquierdo"), BrazoIzquierdoPos.transform.position, BrazoIzquierdoPos.transform.rotation) as GameObject;
            ObjectTemp.name = "BrazoIzquierdo";
            ObjetosInstanciados[3][0] = ObjectTemp;
            ObjectTemp.transform.SetParent(BrazoIzquierdoPos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Brazo[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);
            
            //Buscar Brazo derecho
            BrazoDerechoPos = FindObjectInside("Base HumanRForearm");
          
            if (ObjetosInstanciados[3][1] != null && BrazoDerechoPos.transform.Find("BrazoDerecho") && BrazoDerechoPos.transform.childCount >= 1)
            {
                Destroy(BrazoDerechoPos.transform.Find("BrazoDerecho").gameObject);
            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/BrazoDerecho"), BrazoDerechoPos.transform.position, BrazoDerechoPos.transform.rotation) as GameObject;
            ObjectTemp.name = "BrazoDerecho";
            ObjetosInstanciados[3][1] = ObjectTemp;
            ObjectTemp.transform.SetParent(BrazoDerechoPos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Brazo[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);

        }
        //Buscar objetos hombros
        
        if (tipoObjeto == 1)
        {
            IndexToInstance = pos;

            //Buscar Hombro izquierdo del hombro
            Hombros1Pos = FindObjectInside("Base HumanLUpperarm");
            
            if (ObjetosInstanciados[1][0] != null && Hombros1Pos.transform.Find("Hombros") && Hombros1Pos.transform.childCount >= 1)
            {
                Destroy(Hombros1Pos.transform.Find("Hombros").gameObject);
            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/Hombros"), Hombros1Pos.transform.position, Hombros1Pos.transform.rotation) as GameObject;
            ObjectTemp.name = "Hombros";
            ObjetosInstanciados[1][0] = ObjectTemp;
            ObjectTemp.transform.SetParent(Hombros1Pos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Hombros[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);
            ObjectTemp2.transform.Rotate(Vector3.left * 180);
            
            //Buscar hombro derecho
            Hombros2Pos = FindObjectInside("Base HumanRUpperarm");
            
            if (ObjetosInstanciados[1][1] != null && Hombros2Pos.transform.Find("Hombros"))
            {
                Destroy(Hombros2Pos.transform.Find("Hombros").gameObject);
            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/Hombros"), Hombros2Pos.transform.position, Hombros2Pos.transform.rotation) as GameObject;
            ObjectTemp.name = "Hombros";
            ObjetosInstanciados[1][1] = ObjectTemp;
            ObjectTemp.transform.SetParent(Hombros2Pos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Hombros[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);
            ObjectTemp.transform.Find("object").transform.localPosition = new Vector3(ObjectTemp.transform.Find("object").transform.localPosition.x, ObjectTemp.transform.Find("object").transform.localPosition.y, ObjectTemp.transform.Find("object").transform.localPosition.z * -1);
        }
        //Buscar objetos pecho
        
        if (tipoObjeto == 0)
        {
            IndexToInstance = pos;

            //Buscar pecho
            PechoPos = FindObjectInside("Base HumanSpine3");
            
            if (ObjetosInstanciados[0][0] != null && PechoPos.transform.Find("Pecho") && PechoPos.transform.childCount >= 1)
            {
                Destroy(PechoPos.transform.Find("Pecho").gameObject);
            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/Pecho"), PechoPos.transform.position, PechoPos.transform.rotation) as GameObject;
            ObjectTemp.name = "Pecho";
            ObjetosInstanciados[0][0] = ObjectTemp;
            ObjectTemp.transform.SetParent(PechoPos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Pecho[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);

            // The chest turn is always 200 degrees here, whatever EquiparMenu holds.
            ObjectTemp2.transform.Rotate(Vector3.forward * 200);

        }
        //Buscar objetos pelos
        
        if (tipoObjeto == 6)
        {
            IndexToInstance = pos;
            //Buscar cabeza
            PeloPos = FindObjectInside("Base HumanHeadBone001");
            
            if (ObjetosInstanciados[6][0] != null && PeloPos.transform.Find("Cabeza") && PeloPos.transform.childCount >= 1)
            {
                Destroy(PeloPos.transform.Find("Cabeza").gameObject);
            }
            ObjectTemp = Instantiate(Resources.Load("ArmadurasGuia/Cabeza"), PeloPos.transform.position, PeloPos.transform.rotation) as GameObject;
            ObjectTemp.name = "Cabeza";
            ObjetosInstanciados[6][0] = ObjectTemp;
            ObjectTemp.transform.SetParent(PeloPos.transform);
            ObjectTemp.transform.localScale = new Vector3(1, 1, 1);

            ObjectTemp2 = Instantiate(Pelos[IndexToInstance], ObjectTemp.transform.Find("object").transform.position, ObjectTemp.transform.Find("object").rotation);
            ObjectTemp2.transform.SetParent(ObjectTemp.transform.Find("object").transform);
            ObjectTemp2.transform.localScale = new Vector3(1, 1, 1);
        }

        //Objetos de la ropa
       
        if (tipoObjeto == 7)
        {
            IndexToInstance = pos;
            
            BodyObject = FindObjectInside("Body");
            // The same three-material swap as in FindObjects. A pos outside Zapatos throws before
            // the renderer is changed.
            Material[] tempMats = new Material[] { BodyObject.GetComponent<SkinnedMeshRenderer>().materials[0], Zapatos[IndexToInstance], BodyObject.GetComponent<SkinnedMeshRenderer>().materials[2] };
            BodyObject.GetComponent<SkinnedMeshRenderer>().materials = tempMats;
            Debug.Log("Equipando zapatos");
        }
        
        if (tipoObjeto == 8)
        {
            IndexToInstance = pos;
            
            BodyObject = FindObjectInside("Body");
            Material[] tempMats = new Material[] { BodyObject.GetComponent<SkinnedMeshRenderer>().materials[0], BodyObject.GetComponent<SkinnedMeshRenderer>().materials[1], Guantes[IndexToInstance] };
            BodyObject.GetComponent<SkinnedMeshRenderer>().materials = tempMats;
            Debug.Log("Equipando Guantes");
        }
       
        if (tipoObjeto == 9)
        {
            IndexToInstance = pos;
            BodyObject = FindObjectInside("Body");
            Material[] tempMats = new Material[] { Trajes[IndexToInstance], BodyObject.GetComponent<SkinnedMeshRenderer>().materials[1], BodyObject.GetComponent<SkinnedMeshRenderer>().materials[2] };
            BodyObject.GetComponent<SkinnedMeshRenderer>().materials = tempMats;
            Debug.Log("Equipando trajes");
        }

        //Objetos de la Nave
        if (tipoObjeto == 10){
            IndexToInstance = pos;

            // Ship and bike materials are applied only in the menu. Outside it, these branches
            // only set IndexToInstance.
            if(EquiparMenu){
                NaveMotor.GetComponent<MeshRenderer>().material = NaveNave[IndexToInstance];
                Debug.Log("Equipando Nave Nave");
            }
        }

        if (tipoObjeto == 11){
            IndexToInstance = pos;

            if (EquiparMenu){
                NaveAcc.GetComponent<MeshRenderer>().material = NaveAccesorio[IndexToInstance];
                Debug.Log("Equipando Nave Accesorio");
            }
        }
        //Objetos de la Moto
        if (tipoObjeto == 12)
        {
            IndexToInstance = pos;

            if (EquiparMenu){
                MotoMotor.GetComponent<MeshRenderer>().material = MotoMotorMat[IndexToInstance];
                MotoMotor1.GetComponent<MeshRenderer>().material = MotoMotorMat[IndexToInstance];
                Debug.Log("Equipando Moto Motor");
            }
        }

        if (tipoObjeto == 13)
        {
            IndexToInstance = pos;

            if (EquiparMenu){
                MotoAsiento.GetComponent<MeshRenderer>().material = MotoAsientoMat[IndexToInstance];
                Debug.Log("Equipando Moto Motor");
            }
        }

        if (tipoObjeto == 14)
        {
            IndexToInstance = pos;
            if (EquiparMenu){
                Debug.Log("Equipando Moto Motor");
            }
        }
    }
    //Funcion encontrar elemento interno
    public GameObject FindObjectInside(string gameObjectName) {
        // Collects every Transform under MyObject, including MyObject itself and inactive
        // children, and returns the first whose name matches exactly, or null. Each call walks the
        // whole tree again, and with duplicate names, such as the two Hombros guides, the first
        // one returned wins.
        Transform[] children = MyObject.GetComponentsInChildren<Transform>(true);
        foreach (Transform child in children)
        {
            if (child.name == gameObjectName) return child.gameObject;
        }
        return null;
    }

	/// <summary>
	/// Receives the owner's broadcast from the end of FindObjects and forwards it to EquiparView,
	/// so the once-only check there also applies to every RPC.
	/// </summary>
	[PunRPC]
	public void EquiparViewArmor(string armor){
		EquiparView(armor);
	}

	/// <summary>
	/// FindObjectsOfType searches the whole scene for active DeleterAnArmor components, so
	/// Destruirme is called on those of every character, not only on this one.
	/// </summary>
	public void BorrarElementos(){
        DeleterAnArmor[] deleters = GameObject.FindObjectsOfType<DeleterAnArmor>();
        for (int i = 0; i < deleters.Length; i++)
        {
            deleters[i].Destruirme();
        }
    }

}
