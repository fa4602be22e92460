/*
 * Drives an in-game shop catalog of equipment parts in fifteen categories, each backed by parallel
 * inspector arrays of avatar objects, availability flags, prices and PlayFab item IDs. Start
 * gathers those arrays into jagged lists indexed by category, loads each category's equipped
 * position from PlayerPrefs, then calls PlayFabControl.VerifyInInventory. UI buttons open one
 * category at a time through the two ActivarCatalogo methods, which start coroutines that switch
 * that category's objects on or off. Selecting an item goes through the object tracked by
 * SeguidorObj: its GetIdCatalogo number minus one picks the category row, and its name picks the
 * position, which then drives preview, purchase or equip.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CargarCatalogos : MonoBehaviour
{
	//Nuestros Arrays de valor para llamar las clases de lag mascarass en el catalogo

	[Header ("Control Compras")]
	public GameObject EquiparObj;
	public GameObject ComprarObj;
	public GameObject BotonEquipar;
	public GameObject BotonComprar;
	/// <summary>
	/// Its BotonControl supplies the currently selected catalog object to ComprarObjeto,
	/// EquiparObjeto and EquiparView.
	/// </summary>
	public GameObject SeguidorObj;
	/// <summary>
	/// Row is the category index, which is the GetIdCatalogo id minus one (0 pecho, 4 misiles, 14
	/// moto detalle), and column is the item position; lookups compare GameObject names against a
	/// row, so two items with the same name in one row resolve to the first.
	/// </summary>
	private GameObject[][] ListaDeObjetos;
	//Array en tamaño de filas de las partes a equipar, esto es automatico no es necesario cambiar valores
	public bool[][] ListaDisponible;
	/// <summary>
	/// Parallel to ListaDeObjetos; EquiparView shows ListaPrecios[id][i] as the price text and
	/// ComprarObjeto passes it to the purchase call.
	/// </summary>
	private int[][] ListaPrecios;
	/// <summary>
	/// Each row must have at least as many entries as the matching avatar row, because
	/// ComprarObjeto indexes it with the position found there.
	/// </summary>
	public string[][] ListaPlayfabId;
	/// <summary>
	/// Sized 17 in Start, while NombreVar keys 16 and up stay unset, so the loops that save and
	/// load it skip index 16.
	/// </summary>
	public int[] ObjetosEquipar;
	/// <summary>
	/// Receives ActualizarParte(category, position) whenever a preview, purchase or equip finds a
	/// matching name, so the shown model follows the selection.
	/// </summary>
	public LoadEquipment Equipamento;
	public GameObject CoinRoot;
	public Text CoinText;
	public Text ItemPrice;

	[Header ("Misiles")]
	public GameObject[] Misiles;
	public GameObject[] MisilesAvatar;
	public bool[] MisilesDisponibles;
	public int[] MisilesPrecio;
	public string[] MisilesPlayfabID;
	/// <summary>
	/// ActivarCatalogo flips the flag of the requested category and clears all the others; the
	/// Disponible flag plays the same role for ActivarCatalogoDisponibles. Every category below
	/// keeps the same pair.
	/// </summary>
	private bool misilesState;
	private bool misilesStateDisponible;

	[Header ("Armadura Pecho")]
	public GameObject[] Pecho;
	public GameObject[] PechoAvatar;
	public bool[] PechoDisponibles;
	public int[] PechosPrecio;
	public string[] PechoPlayfabID;
	private bool PechoState;
	private bool PechoStateDisponible;

	[Header ("Armadura Hombros")]
	public GameObject[] Hombros;
	public GameObject[] HombrosAvatar;
	public bool[] HombrosDisponibles;
	public int[] HombrosPrecio;
	public string[] HombrosPlayfabID;
	private bool HombrosState;
	private bool HombrosStateDisponible;

	[Header ("Armadura Femur")]
	public GameObject[] Femur;
	public GameObject[] FemurAvatar;
	public bool[] FemurDisponibles;
	public int[] FemurPrecio;
	public string[] FemurPlayfabID;
	private bool FemurState;
	private bool FemurStateDisponible;

	[Header ("Armadura Brazo")]
	public GameObject[] Brazo;
	public GameObject[] BrazoAvatar;
	public bool[] BrazoDisponibles;
	public int[] BrazoPrecio;
	public string[] BrazoPlayfabID;
	private bool BrazoState;
	private bool BrazoStateDisponible;

	[Header ("Armadura Botas")]
	public GameObject[] Botas;
	public GameObject[] BotasAvatar;
	public bool[] BotasDisponibles;
	public int[] BotasPrecio;
	public string[] BotasPlayfabID;
	private bool BotasState;
	private bool BotasStateDisponible;



	[Header ("Pelo")]
	public GameObject[] Pelos;
	public GameObject[] PelosAvatar;
	public bool[] PelosDisponibles;
	public int[] PelosPrecio;
	public string[] PelosPlayfabID;
	private bool PelosState;
	private bool PelosStateDisponible;

	[Header ("Zaptos")]
	public GameObject[] ZapatosAvatar;
	public bool[] ZapatosDisponibles;
	public int[] ZapatosPrecio;
	public string[] ZapatosPlayfabID;
	private bool ZapatosState;
	private bool ZapatosStateDisponible;

	[Header ("Guantes")]
	public GameObject[] GuantesAvatar;
	public bool[] GuantesDisponibles;
	public int[] GuantesPrecio;
	public string[] GuantesPlayfabID;
	private bool GuantesState;
	private bool GuantesStateDisponible;

	[Header ("Trajes")]
	public GameObject[] TrajesAvatar;
	public bool[] TrajesDisponibles;
	public int[] TrajesPrecio;
	public string[] TrajesPlayfabID;
	private bool TrajesState;
	private bool TrajesStateDisponible;

	[Header ("Naves-Nave")]
	public GameObject[] NaveAvatar;
	public bool[] NaveDisponibles;
	public int[] NavePrecio;
	public string[] NavePlayfabID;
	private bool NaveState;
	private bool NaveStateDisponible;

	[Header ("Naves-Proteccion")]
	public GameObject[] NavePAvatar;
	public bool[] NavePDisponibles;
	public int[] NaveAccesorioPrecio;
	public string[] NaveAccesorioPlayfabID;
	private bool NavePState;
	private bool NavePStateDisponible;

	[Header ("Moto-Motor")]
	public GameObject[] MotorAvatar;
	public bool[] MotorDisponibles;
	public int[] MotorPrecio;
	public string[] MotorPlayfabID;
	private bool MotorState;
	private bool MotorStateDisponible;

	[Header ("Moto-Asiento")]
	public GameObject[] AsientoAvatar;
	public bool[] AsientoDisponibles;
	public int[] AsientoPrecio;
	public string[] AsientoPlayfabID;
	private bool AsientoState;
	private bool AsientoStateDisponible;

	[Header ("Moto-Detalle")]
	public GameObject[] DetalleAvatar;
	public bool[] DetalleDisponibles;
	public int[] DetallePrecio;
	public string[] DetallePlayfabID;
	private bool DetalleState;
	private bool DetalleStateDisponible;

	[Header ("Control")]
	private string[] NombreVar = new string[17];

	//Esta variable se encarga de crear un vector de int con posiciones establecidas que son las que guardaran los estados de
	//el equipamento que se halla equiapdo, al comprarlo se equiparan y se deben guardar de esta misma manera
	private void Start ()
	{
		//Aqui establezco mis posiciones 
		ObjetosEquipar = new int[17];
		// Zero means the first item of each category until CargarDatos replaces it with a saved
		// value.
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
		ObjetosEquipar[15] = 0;



		//Este es para establecer con palabras claves que objeto es el que se halla equipado
		NombreVar[15] = "Ranura15"; //sin categoria: su propia llave no pisa la de MotoDetalle
		// Each key's index matches the ListaDeObjetos row, so the value saved under "misiles"
		// (index 4) is a position in MisilesAvatar.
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

		//Aqui lleno los  playfabids por listas correspondientes
		ListaPlayfabId = new string[16][];
		// Only rows 0 to 14 are filled here and in the three lists below; row 15 stays null.
		ListaPlayfabId[0] = PechoPlayfabID;
		ListaPlayfabId[1] = HombrosPlayfabID;
		ListaPlayfabId[2] = FemurPlayfabID;
		ListaPlayfabId[3] = BrazoPlayfabID;
		ListaPlayfabId[4] = MisilesPlayfabID;
		ListaPlayfabId[5] = BotasPlayfabID;
		ListaPlayfabId[6] = PelosPlayfabID;
		ListaPlayfabId[7] = ZapatosPlayfabID;
		ListaPlayfabId[8] = GuantesPlayfabID;
		ListaPlayfabId[9] = TrajesPlayfabID;
		ListaPlayfabId[10] = NavePlayfabID;
		ListaPlayfabId[11] = NaveAccesorioPlayfabID;
		ListaPlayfabId[12] = MotorPlayfabID;
		ListaPlayfabId[13] = AsientoPlayfabID;
		ListaPlayfabId[14] = DetallePlayfabID;

		//Aqui llamo los precios por lista correspondiente
		ListaPrecios = new int[16][];
		ListaPrecios[0] = PechosPrecio;
		ListaPrecios[1] = HombrosPrecio;
		ListaPrecios[2] = FemurPrecio;
		ListaPrecios[3] = BrazoPrecio;
		ListaPrecios[4] = MisilesPrecio;
		ListaPrecios[5] = BotasPrecio;
		ListaPrecios[6] = PelosPrecio;
		ListaPrecios[7] = ZapatosPrecio;
		ListaPrecios[8] = GuantesPrecio;
		ListaPrecios[9] = TrajesPrecio;
		ListaPrecios[10] = NavePrecio;
		ListaPrecios[11] = NaveAccesorioPrecio;
		ListaPrecios[12] = MotorPrecio;
		ListaPrecios[13] = AsientoPrecio;
		ListaPrecios[14] = DetallePrecio;
		//Las disponibles
		ListaDisponible = new bool[16][];
		ListaDisponible[0] = PechoDisponibles;
		ListaDisponible[1] = HombrosDisponibles;
		ListaDisponible[2] = FemurDisponibles;
		ListaDisponible[3] = BrazoDisponibles;
		ListaDisponible[4] = MisilesDisponibles;
		ListaDisponible[5] = BotasDisponibles;
		ListaDisponible[6] = PelosDisponibles;
		ListaDisponible[7] = ZapatosDisponibles;
		ListaDisponible[8] = GuantesDisponibles;
		ListaDisponible[9] = TrajesDisponibles;
		ListaDisponible[10] = NaveDisponibles;
		ListaDisponible[11] = NavePDisponibles;
		ListaDisponible[12] = MotorDisponibles;
		ListaDisponible[13] = AsientoDisponibles;
		ListaDisponible[14] = DetalleDisponibles;

		//Y los Avatares de las mascaras
		ListaDeObjetos = new GameObject[16][];
		ListaDeObjetos[0] = PechoAvatar;
		ListaDeObjetos[1] = HombrosAvatar;
		ListaDeObjetos[2] = FemurAvatar;
		ListaDeObjetos[3] = BrazoAvatar;
		ListaDeObjetos[4] = MisilesAvatar;
		ListaDeObjetos[5] = BotasAvatar;
		ListaDeObjetos[6] = PelosAvatar;
		ListaDeObjetos[7] = ZapatosAvatar;
		ListaDeObjetos[8] = GuantesAvatar;
		ListaDeObjetos[9] = TrajesAvatar;
		ListaDeObjetos[10] = NaveAvatar;
		ListaDeObjetos[11] = NavePAvatar;
		ListaDeObjetos[12] = MotorAvatar;
		ListaDeObjetos[13] = AsientoAvatar;
		ListaDeObjetos[14] = DetalleAvatar;

		//Aqui Luego de todas las listar establezco los playerprefs para poder cargarlos y que se actualicen los estados equipados.
		CargarDatos ();

		//Aqui controlo la parte del PlayFab
		FindObjectOfType <PlayFabControl>().VerifyInInventory (string.Empty);
	}

	private void Update ()
	{
	}

	/// <summary>
	/// Opens or closes one section by number: 1 pecho, 2 hombros, 3 femur, 4 brazo, 5 misiles, 6
	/// botas, 7 pelos, 8 zapatos, 9 guantes, 10 trajes. Calling 3 while 3 is open closes it;
	/// calling 3 while 1 is open closes 1 and opens 3. Any other number, such as 0, closes every
	/// section.
	/// </summary>
	public void ActivarCatalogo (int state)
	{
		// Each block starts a coroutine even for a section that is already closed, so every call
		// touches every section's objects.
		if (state == 5) {
			misilesState = !misilesState;
			StartCoroutine (CatalogoMisiles (misilesState));
		} else if (state != 5) {
			StartCoroutine (CatalogoMisiles (false));
			misilesState = false;
		}

		if (state == 1) {
			PechoState = !PechoState;
			StartCoroutine (CatalogoPecho (PechoState));
		} else if (state != 1) {
			StartCoroutine (CatalogoPecho (false));
			PechoState = false;
		}

		if (state == 2) {
			HombrosState = !HombrosState;
			StartCoroutine (CatalogoHombros (HombrosState));
		} else if (state != 2) {
			StartCoroutine (CatalogoHombros (false));
			HombrosState = false;
		}

		if (state == 3) {
			FemurState = !FemurState;
			StartCoroutine (CatalogoFemur (FemurState));
		} else if (state != 3) {
			StartCoroutine (CatalogoFemur (false));
			FemurState = false;
		}

		if (state == 4) {
			BrazoState = !BrazoState;
			StartCoroutine (CatalogoBrazo (BrazoState));
		} else if (state != 4) {
			StartCoroutine (CatalogoBrazo (false));
			BrazoState = false;
		}

		if (state == 6) {
			BotasState = !BotasState;
			StartCoroutine (CatalogoBotas (BotasState));
		} else if (state != 6) {
			StartCoroutine (CatalogoBotas (false));
			BotasState = false;
		}

		if (state == 7) {
			PelosState = !PelosState;
			StartCoroutine (CatalogoPelos (PelosState));
		} else if (state != 7) {
			StartCoroutine (CatalogoPelos (false));
			PelosState = false;
		}

		if (state == 8) {
			ZapatosState = !ZapatosState;
			StartCoroutine (CatalogoZapatos (ZapatosState));
		} else if (state != 8) {
			StartCoroutine (CatalogoZapatos (false));
			ZapatosState = false;
		}
		if (state == 9) {
			GuantesState = !GuantesState;
			StartCoroutine (CatalogoGuantes (GuantesState));
		} else if (state != 9) {
			StartCoroutine (CatalogoGuantes (false));
			GuantesState = false;
		}

		if (state == 10) {
			TrajesState = !TrajesState;
			StartCoroutine (CatalogoTrajes (TrajesState));
		} else if (state != 10) {
			StartCoroutine (CatalogoTrajes (false));
			TrajesState = false;
		}
	}

	/// <summary>
	/// Same toggle scheme over the avatar arrays, with 11 to 15 adding nave, nave proteccion,
	/// motor, asiento and detalle; each number is the ListaDeObjetos row plus one, the same offset
	/// ComprarObjeto removes from GetIdCatalogo ids.
	/// </summary>
	public void ActivarCatalogoDisponibles (int state)
	{
		if (state == 5) {
			misilesStateDisponible = !misilesStateDisponible;
			StartCoroutine (CatalogoMisilesDisponibles (misilesStateDisponible));
		} else if (state != 5) {
			StartCoroutine (CatalogoMisilesDisponibles (false));
			misilesStateDisponible = false;
		}

		if (state == 1) {
			PechoStateDisponible = !PechoStateDisponible;
			StartCoroutine (CatalogoPechoDisponibles (PechoStateDisponible));
		} else if (state != 1) {
			StartCoroutine (CatalogoPechoDisponibles (false));
			PechoStateDisponible = false;
		}

		if (state == 2) {
			HombrosStateDisponible = !HombrosStateDisponible;
			StartCoroutine (CatalogoHombrosDisponibles (HombrosStateDisponible));
		} else if (state != 2) {
			StartCoroutine (CatalogoHombrosDisponibles (false));
			HombrosStateDisponible = false;
		}

		if (state == 3) {
			FemurStateDisponible = !FemurStateDisponible;
			StartCoroutine (CatalogoFemurDisponibles (FemurStateDisponible));
		} else if (state != 3) {
			StartCoroutine (CatalogoFemurDisponibles (false));
			FemurStateDisponible = false;
		}

		if (state == 4) {
			BrazoStateDisponible = !BrazoStateDisponible;
			StartCoroutine (CatalogoBrazoDisponibles (BrazoStateDisponible));
		} else if (state != 4) {
			StartCoroutine (CatalogoBrazoDisponibles (false));
			BrazoStateDisponible = false;
		}

		if (state == 6) {
			BotasStateDisponible = !BotasStateDisponible;
			StartCoroutine (CatalogoBotasDisponibles (BotasStateDisponible));
		} else if (state != 6) {
			StartCoroutine (CatalogoBotasDisponibles (false));
			BotasStateDisponible = false;
		}

		if (state == 7) {
			PelosStateDisponible = !PelosStateDisponible;
			StartCoroutine (CatalogoPelosDisponibles (PelosStateDisponible));
		} else if (state != 7) {
			StartCoroutine (CatalogoPelosDisponibles (false));
			PelosStateDisponible = false;
		}

		if (state == 8) {
			ZapatosStateDisponible = !ZapatosStateDisponible;
			StartCoroutine (CatalogoZapatosDisponibles (ZapatosStateDisponible));
		} else if (state != 8) {
			StartCoroutine (CatalogoZapatosDisponibles (false));
			ZapatosStateDisponible = false;
		}
		if (state == 9) {
			GuantesStateDisponible = !GuantesStateDisponible;
			StartCoroutine (CatalogoGuantesDisponibles (GuantesStateDisponible));
		} else if (state != 9) {
			StartCoroutine (CatalogoGuantesDisponibles (false));
			GuantesStateDisponible = false;
		}

		if (state == 10) {
			TrajesStateDisponible = !TrajesStateDisponible;
			StartCoroutine (CatalogoTrajesDisponibles (TrajesStateDisponible));
		} else if (state != 10) {
			StartCoroutine (CatalogoTrajesDisponibles (false));
			TrajesStateDisponible = false;
		}

		if (state == 11) {
			NaveStateDisponible = !NaveStateDisponible;
			StartCoroutine (CatalogoNaveDisponibles (NaveStateDisponible));
		} else if (state != 11) {
			StartCoroutine (CatalogoNaveDisponibles (false));
			NaveStateDisponible = false;
		}

		if (state == 12) {
			NavePStateDisponible = !NavePStateDisponible;
			StartCoroutine (CatalogoNavePDisponibles (NavePStateDisponible));
		} else if (state != 12) {
			StartCoroutine (CatalogoNavePDisponibles (false));
			NavePStateDisponible = false;
		}

		if (state == 13) {
			MotorStateDisponible = !MotorStateDisponible;
			StartCoroutine (CatalogoMotorDisponibles (MotorStateDisponible));
		} else if (state != 13) {
			StartCoroutine (CatalogoMotorDisponibles (false));
			MotorStateDisponible = false;
		}

		if (state == 14) {
			AsientoStateDisponible = !AsientoStateDisponible;
			StartCoroutine (CatalogoAsientoDisponibles (AsientoStateDisponible));
		} else if (state != 14) {
			StartCoroutine (CatalogoAsientoDisponibles (false));
			AsientoStateDisponible = false;
		}

		if (state == 15) {
			DetalleStateDisponible = !DetalleStateDisponible;
			StartCoroutine (CatalogoDetalleDisponibles (DetalleStateDisponible));
		} else if (state != 15) {
			StartCoroutine (CatalogoDetalleDisponibles (false));
			DetalleStateDisponible = false;
		}
	}

	/// <summary>
	/// Waits one frame before each item, so a section of 6 objects finishes switching on the sixth
	/// frame.
	/// </summary>
	IEnumerator CatalogoMisiles (bool state)
	{
		for (int i = 0; i < Misiles.Length; i++) {
			yield return null;
			Misiles [i].SetActive (state);
		}
	}

	/// <summary>
	/// The loop is bounded by Misiles.Length while it indexes MisilesDisponibles and MisilesAvatar,
	/// so both need at least that many entries.
	/// </summary>
	IEnumerator CatalogoMisilesDisponibles (bool state)
	{
		for (int i = 0; i < Misiles.Length; i++) {
			yield return null;
			if (MisilesDisponibles [i]) {
				MisilesAvatar [i].SetActive (state);
			} else {
				MisilesAvatar [i].SetActive (state);
			}
		}
	}

	IEnumerator CatalogoPecho (bool state)
	{
		for (int i = 0; i < Pecho.Length; i++) {
			yield return null;
			Pecho [i].SetActive (state);
		}
	}

	IEnumerator CatalogoPechoDisponibles (bool state)
	{
		for (int i = 0; i < Pecho.Length; i++) {
			yield return null;
			if (PechoDisponibles [i]) {
				PechoAvatar [i].SetActive (state);
			} else {
				PechoAvatar [i].SetActive (state);
			}
		}
	}

	IEnumerator CatalogoHombros (bool state)
	{
		for (int i = 0; i < Hombros.Length; i++) {
			yield return null;
			Hombros [i].SetActive (state);
		}
	}

	IEnumerator CatalogoHombrosDisponibles (bool state)
	{
		for (int i = 0; i < Hombros.Length; i++) {
			yield return null;
			if (HombrosDisponibles [i]) {
				HombrosAvatar [i].SetActive (state);
			} else {
				HombrosAvatar [i].SetActive (state);
			}
		}
	}

	IEnumerator CatalogoFemur (bool state)
	{
		for (int i = 0; i < Femur.Length; i++) {
			yield return null;
			Femur [i].SetActive (state);
		}
	}

	IEnumerator CatalogoFemurDisponibles (bool state)
	{
		for (int i = 0; i < Femur.Length; i++) {
			yield return null;
			if (FemurDisponibles [i]) {
				FemurAvatar [i].SetActive (state);
			} else {
				FemurAvatar [i].SetActive (state);
			}
		}
	}

	IEnumerator CatalogoBrazo (bool state)
	{
		for (int i = 0; i < Brazo.Length; i++) {
			yield return null;
			Brazo [i].SetActive (state);
		}
	}

	IEnumerator CatalogoBrazoDisponibles (bool state)
	{
		for (int i = 0; i < Brazo.Length; i++) {
			yield return null;
			if (BrazoDisponibles [i]) {
				BrazoAvatar [i].SetActive (state);
			} else {
				BrazoAvatar [i].SetActive (state);
			}
		}
	}

	IEnumerator CatalogoBotas (bool state)
	{
		for (int i = 0; i < Botas.Length; i++) {
			yield return null;
			Botas [i].SetActive (state);
		}
	}

	/// <summary>
	/// Unlike the per-item versions, this one switches every avatar in the same frame and yields
	/// only once at the end.
	/// </summary>
	IEnumerator CatalogoBotasDisponibles (bool state)
	{
		for (int i = 0; i < Botas.Length; i++) {
			if (BotasDisponibles [i]) {
				BotasAvatar [i].SetActive (state);
			} else {
				BotasAvatar [i].SetActive (state);
			}
		}
		yield return null;
	}

	IEnumerator CatalogoPelos (bool state)
	{
		for (int i = 0; i < Pelos.Length; i++) {
			yield return null;
			Pelos [i].SetActive (state);
		}
	}

	IEnumerator CatalogoPelosDisponibles (bool state)
	{
		for (int i = 0; i < Pelos.Length; i++) {
			if (PelosDisponibles [i]) {
				PelosAvatar [i].SetActive (state);
			} else {
				PelosAvatar [i].SetActive (state);
			}
		}
		yield return null;
	}

	IEnumerator CatalogoZapatos (bool state)
	{
		// The loop is bounded by ZapatosDisponibles.Length while it indexes ZapatosAvatar, so the
		// two arrays need matching sizes.
		for (int i = 0; i < ZapatosDisponibles.Length; i++) {
			yield return null;
			ZapatosAvatar [i].SetActive (state);
		}
	}

	IEnumerator CatalogoZapatosDisponibles (bool state)
	{
		for (int i = 0; i < ZapatosAvatar.Length; i++) {
			if (ZapatosDisponibles [i]) {
				ZapatosAvatar [i].SetActive (state);
			} else {
				ZapatosAvatar [i].SetActive (state);
			}
		}
		yield return null;
	}

	IEnumerator CatalogoGuantes (bool state)
	{
		for (int i = 0; i < GuantesAvatar.Length; i++) {
			yield return null;
			GuantesAvatar [i].SetActive (state);
		}
	}

	IEnumerator CatalogoGuantesDisponibles (bool state)
	{
		for (int i = 0; i < GuantesAvatar.Length; i++) {
			if (GuantesDisponibles [i]) {
				GuantesAvatar [i].SetActive (state);
			} else {
				GuantesAvatar [i].SetActive (state);
			}
		}
		yield return null;
	}

	IEnumerator CatalogoTrajes (bool state)
	{
		for (int i = 0; i < TrajesAvatar.Length; i++) {
			yield return null;
			TrajesAvatar [i].SetActive (state);
		}
	}

	IEnumerator CatalogoTrajesDisponibles (bool state)
	{
		for (int i = 0; i < TrajesAvatar.Length; i++) {
			if (TrajesDisponibles [i]) {
				TrajesAvatar [i].SetActive (state);
			} else {
				TrajesAvatar [i].SetActive (state);
			}
		}
		yield return null;
	}

	IEnumerator CatalogoNaveDisponibles (bool state)
	{
		for (int i = 0; i < NaveAvatar.Length; i++) {
			if (NaveDisponibles [i]) {
				NaveAvatar [i].SetActive (state);
			} else {
				NaveAvatar [i].SetActive (state);
			}
		}
		yield return null;
	}

	IEnumerator CatalogoNavePDisponibles (bool state)
	{
		for (int i = 0; i < NavePAvatar.Length; i++) {
			if (NavePDisponibles [i]) {
				NavePAvatar [i].SetActive (state);
			} else {
				NavePAvatar [i].SetActive (state);
			}
		}
		yield return null;
	}

	IEnumerator CatalogoMotorDisponibles (bool state)
	{
		for (int i = 0; i < MotorAvatar.Length; i++) {
			if (MotorDisponibles [i]) {
				MotorAvatar [i].SetActive (state);
			} else {
				MotorAvatar [i].SetActive (state);
			}
		}
		yield return null;
	}

	IEnumerator CatalogoAsientoDisponibles (bool state)
	{
		for (int i = 0; i < AsientoAvatar.Length; i++) {
			if (AsientoDisponibles [i]) {
				AsientoAvatar [i].SetActive (state);
			} else {
				AsientoAvatar [i].SetActive (state);
			}
		}
		yield return null;
	}

	IEnumerator CatalogoDetalleDisponibles (bool state)
	{
		for (int i = 0; i < DetalleAvatar.Length; i++) {
			if (DetalleDisponibles [i]) {
				DetalleAvatar [i].SetActive (state);
			} else {
				DetalleAvatar [i].SetActive (state);
			}
		}
		yield return null;
	}

	/// <summary>
	/// Buys the item tracked by SeguidorObj's BotonControl, or returns with no purchase when
	/// nothing is tracked. Example: a tracked object whose GetIdCatalogo id is 2 and whose name
	/// matches HombrosAvatar[3] is bought with HombrosPlayfabID[3] at HombrosPrecio[3].
	/// </summary>
	public void ComprarObjeto ()
	{
		GameObject seguir = SeguidorObj;
		if (SeguidorObj.GetComponent <BotonControl>().GetObjectTrack() != null) {
			seguir = SeguidorObj.GetComponent <BotonControl>().GetObjectTrack();
		} else {
			return;
		}
		// GetId is treated as 1-based: an id of 1 maps to row 0, pecho.
		int id = seguir.GetComponent <GetIdCatalogo>().GetId() - 1;
		Debug.Log ("Nombre del objeto: " + seguir.name);
		// When no entry in the row has the tracked object's name, nothing is bought and the model
		// is not updated.
		for (int i = 0; i < ListaDeObjetos[id].Length; i++) {
			if (seguir.gameObject.name == ListaDeObjetos[id][i].name) {

				Debug.Log ("Este objeto es de la lista: " + id.ToString() + " - en la posición:" + i.ToString());
				Debug.Log ("Comprando Item");
				// ListaPlayfabId, ListaPrecios and ListaDeObjetos must line up at [id][i], or the
				// wrong item is charged.
				FindObjectOfType <PlayFabControl>().ComprarItem (ListaPlayfabId[id][i], ListaPrecios[id][i]);
				Equipamento.ActualizarParte (id, i);
				break;
			}
		}
		// Runs even when no name matched, showing the coin panel with the current count.
		UpdateCoin (true);
	}

	/// <summary>
	/// Records the tracked item as equipped in ObjetosEquipar and refreshes the model; the choice
	/// reaches PlayerPrefs only when GuardarDatos runs afterwards.
	/// </summary>
	public void EquiparObjeto ()
	{
		GameObject seguir = SeguidorObj.GetComponent <BotonControl>().GetObjectTrack();

		int id = seguir.GetComponent <GetIdCatalogo>().GetId() - 1;
		Debug.Log ("Nombre del objeto: " + seguir.name);
		for (int i = 0; i < ListaDeObjetos[id].Length; i++) {
			if (seguir.gameObject.name == ListaDeObjetos[id][i].name) {

				Debug.Log ("Este objeto es de la lista: " + id.ToString() + " - en la posición:" + i.ToString());
				// Position i becomes the value saved under NombreVar[id], for example 3 under
				// "hombros" when id is 1.
				ObjetosEquipar[id] = i;
				Equipamento.ActualizarParte (id, i);
				break;
			}
		}
	}

	/// <summary>
	/// Previews the tracked item on the model, then switches the panel to equip mode when
	/// ListaDisponible marks the item available, or to buy mode with its price shown when it does
	/// not.
	/// </summary>
	public void EquiparView ()
	{
		GameObject seguir = SeguidorObj;
		if (SeguidorObj.GetComponent <BotonControl>().GetObjectTrack() != null) {
			seguir = SeguidorObj.GetComponent <BotonControl>().GetObjectTrack();
		} else {
			return;
		}
		//Busco a que objeto le hicieron click
		int id = seguir.GetComponent <GetIdCatalogo>().GetId() - 1;
		Debug.Log ("Nombre del objeto: " + seguir.name);
		for (int i = 0; i < ListaDeObjetos[id].Length; i++) {
			if (seguir.gameObject.name == ListaDeObjetos[id][i].name) {
				Debug.Log ("Este objeto es de la lista: " + id.ToString() + " - en la posición:" + i.ToString());
				Equipamento.ActualizarParte (id, i);
				if (ListaDisponible[id][i]) {
					ItemPrice.gameObject.SetActive (false);
					ComprarObj.SetActive (false);
					EquiparObj.SetActive (true);
					BotonComprar.SetActive (false);
					BotonEquipar.SetActive (true);
					Debug.Log ("Objeto Disponible");
				} else {
					ItemPrice.gameObject.SetActive (true);
					ItemPrice.text = ListaPrecios[id][i].ToString ();
					ComprarObj.SetActive (true);
					EquiparObj.SetActive (false);
					BotonComprar.SetActive (true);
					BotonEquipar.SetActive (false);		
					Debug.Log ("Objeto A La Venta");
				}
				break;
			}
		}
	}

	public void GuardarDatos ()
	{
		StartCoroutine (GuardarDatosWait ());

	}

	/// <summary>
	/// Writes each slot's position under its key, -1 included as it is, then waits a frame before
	/// PlayerPrefs.Save writes them out and another frame before logging.
	/// </summary>
	IEnumerator GuardarDatosWait ()
	{
		for (int i = 0; i < ObjetosEquipar.Length; i++) {
			if (NombreVar[i] == null) continue; //la posicion 16 no tiene llave
			if (ObjetosEquipar[i] != -1) {
				PlayerPrefs.SetInt (NombreVar[i], ObjetosEquipar[i]);
			} else {
				PlayerPrefs.SetInt (NombreVar[i], -1);
			}
		}
		yield return null;
		PlayerPrefs.Save ();
		yield return null;
		Debug.Log ("Datos Equipment guardados");
	}

	/// <summary>
	/// Needs ObjetosEquipar created and NombreVar filled first, which Start does before calling it;
	/// before Start, ObjetosEquipar is null and the loop throws. A slot with no saved key falls
	/// back to 0, the first item.
	/// </summary>
	public void CargarDatos ()
	{


		//cargar los avatares deseados 	
		for (int i = 0; i < ObjetosEquipar.Length; i++) {
			if (NombreVar[i] == null) continue; //la posicion 16 no tiene llave
			if (PlayerPrefs.HasKey (NombreVar[i])) {


				ObjetosEquipar[i] = PlayerPrefs.GetInt (NombreVar[i]);
				Debug.Log ("Cargando datos guardados de : " + NombreVar[i]);
			} else {
				ObjetosEquipar[i] = 0;
			}
		}
	}



	/// <summary>
	/// The flag only shows or hides CoinRoot; the text is refreshed from Anuncios.GetCoins in both
	/// cases.
	/// </summary>
	public void UpdateCoin (bool state)
	{

		CoinRoot.SetActive (state);
		int monedas = FindObjectOfType <Anuncios>().GetCoins();
		CoinText.text = monedas.ToString ();
	}

	/// <summary>
	/// Writes 0 under each key that has no saved value and leaves existing values alone; it neither
	/// calls PlayerPrefs.Save nor changes ObjetosEquipar.
	/// </summary>
	public void FillInitialCatalogo ()
	{
		for (int i = 0; i < NombreVar.Length; i++) {
			if (NombreVar[i] == null) continue; //la posicion 16 no tiene llave
			if (!PlayerPrefs.HasKey (NombreVar[i])) {
				PlayerPrefs.SetInt (NombreVar[i], 0);
			}
		}
	}

	/// <summary>
	/// Sets the availability of item pos2 in category Pos1, which EquiparView then reads to choose
	/// buy or equip mode. Because rows share storage with the inspector arrays, the matching
	/// Disponibles entry changes too. Positions past the end of the table or the row are ignored.
	/// </summary>
	public void DesbloquearItem (int Pos1, int pos2, bool state)
	{
		if (Pos1 < ListaDisponible.Length && pos2 < ListaDisponible[Pos1].Length) {
			ListaDisponible[Pos1][pos2] = state;
		}
	}



}
