using UnityEngine;

public class UserDataLogin :MonoBehaviour
{


	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public string[] GetUserData()
	   {
		// Only the flag is checked; SetUserData saves name and pass with it.
		if (PlayerPrefs.HasKey("UserDataPass")) //Cuando el Usuario ya se logeo y tenemos sus datos
		{
			Debug.Log("Auto Login");
			string name1 = PlayerPrefs.GetString("UserName"); //Trae el Nombre de Usuario
			string pass1 = PlayerPrefs.GetString("UserPass"); //Trae la contraseña

			string[] datos = { name1, pass1 };
			return datos; //Retorna el objeto datos
		}
		else
		{
			// A single "no" entry means nothing is stored, so callers must check before reading
			// index 1.
			string[] datos = { "no" };
			return datos; //Retorna NO, indicando que no hay datos
		}

	}
	/// <summary>
	/// datos needs at least two entries: name at 0, password at 1.
	/// </summary>
	public void SetUserData(string[] datos)
	{
		Debug.Log("User Data Updated");
		PlayerPrefs.SetString("UserDataPass","1");
		PlayerPrefs.SetString("UserName", datos[0]); //Almacena el Nickname del usuario
		PlayerPrefs.SetString("UserPass", datos[1]); //Almacena la contraseña del Usuario
		PlayerPrefs.Save();
	}
}
