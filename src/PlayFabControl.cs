/*
 * Wraps PlayFab client calls for one player: buying items with the "GO" virtual currency, renaming
 * the display name, adding currency, adding to a "score" statistic, granting the "coinxp"
 * double-XP item, and reading the inventory to unlock catalog entries and drive a countdown. Start
 * calls GetUserInfo, which asks for account info and the currency balance at the same time. Most
 * successful calls chain into others, such as a purchase leading to an inventory reread and a
 * balance refresh. ServerTime is written by the account-info callback and read by
 * InventoryRequest. If the inventory answer arrives first, Cronometro receives DateTime's default
 * value.
 */
using PlayFab;
using System.Collections;
using System.Collections.Generic;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.UI;

public class PlayFabControl : MonoBehaviour {
//***PageManager
    public CronometroDoblePuntos Cronometro;
    
	public GameObject MensajeNoMoney;

//administrador de monedas
    public CargarCatalogos ControlMonedas;

	public Text NickNameSpace;

    /// <summary>
    /// Holds the requested name between CambiarNombre and UserNameCallBack, so the label changes
    /// only after PlayFab accepts the name.
    /// </summary>
    private string NameToUser;
    /// <summary>
    /// Carries the amount from AddScore to ConstructLeaderboard, because the current score must be
    /// fetched before the sum can be written.
    /// </summary>
    private int ScoreToAdd;
    /// <summary>
    /// The player's last login time from PlayFab, used as "now" when the double-XP countdown is
    /// set.
    /// </summary>
    private System.DateTime ServerTime;

    // Use this for initialization
    void Start () {
        //Realiza la consulta del tiempo
		GetUserInfo ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Space)){
		}
	}

	#region Tienda
	/// <summary>
	/// PlayFab charges price in GO. Success rereads the inventory and balance, and failure shows
	/// MensajeNoMoney for three seconds.
	/// </summary>
	public void ComprarItem(string idObj, int price){
        PlayFabClientAPI.PurchaseItem(new PurchaseItemRequest()
        {
                ItemId = idObj,
				VirtualCurrency = "GO",
				Price = price
        }, PurchaseItemResult, PurchaseItemError);
	}

    private void UserNameCallBack(UpdateUserTitleDisplayNameResult result){
        Debug.Log("Nombre Cambiado con éxito");
        NickNameSpace.text = NameToUser;
	}

	private void UserErrorCallback(PlayFabError result){
        Debug.Log("Error al Cambiar Nombre: "+result.Error.ToString());
	}

   public void CambiarNombre(string nameChange){
        NameToUser = nameChange;
        PlayFabClientAPI.UpdateUserTitleDisplayName(new UpdateUserTitleDisplayNameRequest(){
            DisplayName = nameChange,
        }, UserNameCallBack, UserErrorCallback);
	}

    private void PurchaseItemResult(PurchaseItemResult result){
        Debug.Log("Item Comprado");
        // The argument is not read. The whole inventory is requested, so the new item is unlocked
        // in the catalog.
        VerifyInInventory("");

        GetUserCurrency();
    }

    private void PurchaseItemError(PlayFabError error){
		Debug.Log("Error al comprar objeto: "+error.Error.ToString());
		StartCoroutine (NoMoney ());
    }

	IEnumerator NoMoney(){
		MensajeNoMoney.SetActive (true);
		yield return new WaitForSeconds (3);
		MensajeNoMoney.SetActive (false);
	}
	#endregion

	#region Administracion de Monedas en curso
    /// <summary>
    /// On success the balance is reread with GetUserCurrency, so the shown coins match the server.
    /// </summary>
    public void AddVirtualCurrency(int coinsAdd){
        PlayFabClientAPI.AddUserVirtualCurrency(new AddUserVirtualCurrencyRequest(){
			Amount = coinsAdd,
            VirtualCurrency = "GO",
        }, AddCurrencySucces, VirtualCurrencyError);
	}

    private void AddCurrencySucces(ModifyUserVirtualCurrencyResult result){
        Debug.Log("Moneda Añadida");
        GetUserCurrency();
	}

    private void VirtualCurrencyError(PlayFabError error){
		Debug.Log ("Error al Añadir Moneda: "+error.Error.ToString());
	}
	#endregion


	#region Administracion de las Estadisticas
	/// <summary>
	/// Ordenar puntaje de cada jugador
	/// </summary>
	public void AddScore(int ScoreAdd)
	{
		// The statistic is read first. ConstructLeaderboard then adds ScoreToAdd to it and writes
		// the sum back.
		ScoreToAdd = ScoreAdd;
		PlayFab.ClientModels.GetUserStatisticsRequest request = new PlayFab.ClientModels.GetUserStatisticsRequest();
		PlayFabClientAPI.GetUserStatistics(request,  ConstructLeaderboard, OnPlayFabError);
	}

	/// <summary>
	/// Writes the sum, not a delta. For example, with a stored score of 120 and newScore 30,
	/// "score" becomes 150.
	/// </summary>
	public void SubmitScore(int score, int newScore){
	    PlayFab.ClientModels.UpdateUserStatisticsRequest request = new PlayFab.ClientModels.UpdateUserStatisticsRequest();
	    Dictionary<string, int> userStatistics = new Dictionary<string, int>();
	    userStatistics.Add("score", score + newScore);
	    request.UserStatistics = userStatistics;
	    PlayFabClientAPI.UpdateUserStatistics(request, AddCurrencyScore, StatisticsError);
        Debug.Log("Score Actualizado");
    }

	private void AddCurrencyScore(PlayFab.ClientModels.UpdateUserStatisticsResult result){
		Debug.Log ("Score actualizado");
	}

	private void StatisticsError(PlayFabError error){
		Debug.Log ("Error al Actualizar Score: "+error.Error.ToString()); 
	}

	/// <summary>
	/// If "score" exists, its value plus ScoreToAdd is submitted and ScoreToAdd is reset to 0. If
	/// it does not exist, 0 plus ScoreToAdd is submitted. For example, a new player given 50 gets
	/// "score" = 50.
	/// </summary>
	private void ConstructLeaderboard(GetUserStatisticsResult result)
	{
		int scoreFinal = 0;
		Dictionary<string, int> userStats = result.UserStatistics;

		foreach (string key in userStats.Keys){
			int value = userStats[key];
			Debug.Log(key + " = " + value);
				if (key == "score") { //se imprime esta linea con todos los items que se consulten solo queda guardar el dato en cada objeto correspondiente
                    scoreFinal = value;
                    SubmitScore(value, ScoreToAdd);
                    ScoreToAdd = 0;
				}
		}
		if (!userStats.ContainsKey("score")) SubmitScore(scoreFinal, ScoreToAdd); //jugador nuevo, aun sin score
	}


	private void OnPlayFabError(PlayFabError error){
		Debug.Log ("Got an error: " + error.ErrorMessage);
	}
	#endregion


	#region Administracion del doble puntaje por 2 horas
	/// <summary>
	/// Administracion del doble puntaje por 2 horas.
	/// </summary>
	public void DoubleXpLimited(){
        // Obtains "coinxp" at price 0. Its expiration is later read by InventoryRequest to run the
        // timer.
        PlayFabClientAPI.PurchaseItem(new PurchaseItemRequest(){
            CatalogVersion = "0.1",
			ItemId = "coinxp",
			Price = 0,
			VirtualCurrency = "GO"
        }, DoubleXpResult, DoubleXpError);
	}

	private void DoubleXpResult(PlayFab.ClientModels.PurchaseItemResult result){
		Debug.Log ("Doble Xp Añadido por 2 horas");
	}

	private void DoubleXpError(PlayFabError error){
		Debug.Log ("Error al añadir el doble xp: " + error.Error.ToString());
	}
	#endregion

	#region sacar lista de ojetos de inventario
	/// <summary>
	/// Verifies in inventory and evaluate time of the XP item.
	/// </summary>
	public void VerifyInInventory(string IdObject){
        PlayFab.ClientModels.GetUserInventoryRequest request = new PlayFab.ClientModels.GetUserInventoryRequest();
        PlayFabClientAPI.GetUserInventory(request, InventoryRequest, OnInventoryError);
	}

	/// <summary>
	/// Collects each distinct item ID and checks for "coinxp" to set or hide the countdown. It then
	/// unlocks every catalog cell whose ID matches an owned item.
	/// </summary>
	public void InventoryRequest(PlayFab.ClientModels.GetUserInventoryResult result){
		Debug.Log ("se consultó exitosamente el inventario");
		Dictionary<string, uint> InventoryItems = new Dictionary<string, uint>();

		// Stays true only if no "coinxp" item is found. In that case the countdown is hidden.
		bool Active = true;

		CargarCatalogos CargarData = FindObjectOfType <CargarCatalogos>();
	
		string[][] InfoIdPlayfab = CargarData.ListaPlayfabId;

        foreach (ItemInstance item in result.Inventory){
			try{
				// Dictionary.Add throws on a duplicate key. The catch skips repeated stacks of the
				// same item, so each ID is unlocked once.
				InventoryItems.Add (item.ItemId, 0);
			}
			catch(System.Exception){
				//ya existe ese valor
			}
            if (item.ItemId == "coinxp")//se aplica en caso especial si el item esta con tiempo se hace el llamado del cronometro
                {
                    Active = false; //el doble puntaje esta en el inventario
                    // Copies the expiration into a new DateTime, component by component, before
                    // passing it with ServerTime to Cronometro.
                    System.DateTime Expiracion = new System.DateTime (item.Expiration.Value.Year, item.Expiration.Value.Month, item.Expiration.Value.Day, item.Expiration.Value.Hour, item.Expiration.Value.Minute, item.Expiration.Value.Second, item.Expiration.Value.Millisecond);
                    Cronometro.SetTime (Expiracion, ServerTime);
					Debug.Log ("Objeto : " + item.ItemId + " = " + item.Expiration.ToString());
					Debug.Log ("Aún tiene el doble puntaje habilitado");
			} else {
				Debug.Log ("No existe el elemento en el inventario");
			}
		}
		if (Active == true) { //sin doble puntaje se oculta el cronometro
            Cronometro.OcultarCronometro();
 	  		Debug.Log ("No hay items en la tienda"); 
		}
		foreach (string key in InventoryItems.Keys) {
			uint value = InventoryItems[key];
			Debug.Log ("Objeto : " + key);
			for (int i = 0; i < InfoIdPlayfab.Length-1; i++) {
				for (int j = 0; j < InfoIdPlayfab [i].Length; j++) {	
					// A match at row i, column j unlocks the same position in CargarCatalogos.
					if (InfoIdPlayfab [i] [j] == key) {
						CargarData.DesbloquearItem (i, j, true);
						Debug.Log ("Activando item: " + i.ToString () + " " + j.ToString ());
					}
					Debug.Log ("Consultando " + i.ToString () + " " + j.ToString ());
				}
			}
		}
	}

	public void OnInventoryError(PlayFabError error){}
	#endregion

	#region Fecha del Server y última vez del user
	/// <summary>
	/// Get User Info on Server, check last login
	/// </summary>
	public void GetUserInfo(){
        PlayFab.ClientModels.GetAccountInfoRequest request = new PlayFab.ClientModels.GetAccountInfoRequest();
        PlayFabClientAPI.GetAccountInfo(request, UserDatatResult, OnUserDataError);
        GetUserCurrency();
	}

	public void UserDatatResult(PlayFab.ClientModels.GetAccountInfoResult result){
        Debug.Log(" se consultó exitosamente los datos del usuario");

	    string UltimoLogin = result.AccountInfo.TitleInfo.LastLogin.ToString();

		Debug.Log ("Última vez loggeado"+UltimoLogin);

        // Rebuilt to whole seconds with milliseconds set to 0. It becomes the reference time for
        // the double-XP countdown.
        System.DateTime FechaLogin = new System.DateTime(result.AccountInfo.TitleInfo.LastLogin.Value.Year, result.AccountInfo.TitleInfo.LastLogin.Value.Month, result.AccountInfo.TitleInfo.LastLogin.Value.Day, result.AccountInfo.TitleInfo.LastLogin.Value.Hour, result.AccountInfo.TitleInfo.LastLogin.Value.Minute, result.AccountInfo.TitleInfo.LastLogin.Value.Second,0);

		ServerTime = FechaLogin;
	}

	public void OnUserDataError(PlayFabError error){
        Debug.Log("Error con el user data : " + error.Error.ToString());
		}
	#endregion

	#region checkwallet
	/// <summary>
	/// Gets the user currency and assign.
	/// </summary>
	public void GetUserCurrency()
	{
        // Adding 0 GO returns the current Balance without changing it. This is how the wallet is
        // read.
        PlayFabClientAPI.AddUserVirtualCurrency(new AddUserVirtualCurrencyRequest()
        {
            VirtualCurrency = "GO",
            Amount = 0
        }, OnAddedInGameCurrency, OnAddGameCurrencyError);
	}

    void OnAddedInGameCurrency(ModifyUserVirtualCurrencyResult result)
	{
		// The balance goes to Anuncios, then CargarCatalogos refreshes its coin display.
		int IGC = result.Balance;

        Anuncios script = FindObjectOfType<Anuncios>();
		script.SetCoinsStart (IGC);

		ControlMonedas.UpdateCoin (true);
	}

    void OnAddGameCurrencyError(PlayFabError error)
	{
		Debug.LogError("Error adding in game currency: " + error.Error + " " + error.ErrorMessage);
	}

	#endregion
}
