using UnityEngine;

public class AvatarSettings : MonoBehaviour {

	//Seleccion de Color de la Piel del Player
	private int ColorPlayer;

	//Seleccion de Modelo del Avatar
	private int AvatarModelo;

	//Seleccion de Partes del Avatar
	private int BrazoModelo;
	private int PeloModelo;
	private int PechoModelo;
	private int FemurModelo;
	private int BotasModelo;
	private int HombrosModelo;
	void Start() {
	}
	void Update () {
	
	}
	public void SetSkinPlayer(int pos) {
		ColorPlayer = pos;
	}
	/// <summary>
	/// PlayerPrefs reaches disk only on PlayerPrefs.Save or a normal quit.
	/// </summary>
	public void SaveSettings() {
		// Renaming a key orphans the value already stored under the old name.
		PlayerPrefs.SetInt ("ColorPielID", ColorPlayer);
		PlayerPrefs.SetInt ("AvatarID", AvatarModelo);
		PlayerPrefs.SetInt ("BrazosID", BrazoModelo);
		PlayerPrefs.SetInt ("PeloID", PeloModelo);
		PlayerPrefs.SetInt ("PechoID", PechoModelo);
		PlayerPrefs.SetInt ("FemurID", FemurModelo);
		PlayerPrefs.SetInt ("BotasID", BotasModelo);
		PlayerPrefs.SetInt ("HombrosID", HombrosModelo);
	}
}
