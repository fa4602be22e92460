/*
 * Logs in to PlayFab with a user name and password, either the saved pair at Start or the panel's
 * fields through Login, while Register makes a new account. Success in any of these goes through
 * Exito, which saves the pair for the next Start and swaps the login panel for the menu. Failures
 * only reach the log.
 */
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.UI;

namespace PlayFab.Examples
{
    /// <summary>
    /// Panel de login: entra o registra con el nombre y la contraseña del panel. Al iniciar entra
    /// solo con los datos guardados en UserDataLogin.
    /// </summary>
    public class PlayFabLoginUser : MonoBehaviour
    {
        public InputField UserName;
        public InputField Password;
        public UserDataLogin DatosUsuario;

        [Header("Paneles")]
        public GameObject LoginRoot;
        public GameObject MenuRoot;

        private string userName;

        void Start()
        {
            string[] datos = DatosUsuario.GetUserData();
            // Un solo dato ("no") quiere decir que no hay usuario guardado.
            if (datos.Length > 1)
            {
                Ingresar(datos[0], datos[1]);
            }
        }

        public void Login()
        {
            Ingresar(UserName.text, Password.text);
        }

        public void Register()
        {
            // The fields are read before the request, so what gets saved is exactly what was sent.
            string nombre = UserName.text;
            string clave = Password.text;
            PlayFabClientAPI.RegisterPlayFabUser(new RegisterPlayFabUserRequest()
            {
                Username = nombre,
                Password = clave
            }, result => Exito(nombre, clave), OnPlayFabError);
        }

        /// <summary>
        /// Start and Login both end here.
        /// </summary>
        private void Ingresar(string nombre, string clave)
        {
            PlayFabClientAPI.LoginWithPlayFab(new LoginWithPlayFabRequest()
            {
                Username = nombre,
                Password = clave
            }, result => Exito(nombre, clave), OnPlayFabError);
        }

        private void Exito(string nombre, string clave)
        {
            Debug.Log("Usuario conectado: " + nombre);
            userName = nombre;
            DatosUsuario.SetUserData(new string[] { nombre, clave });
            LoginRoot.SetActive(false);
            MenuRoot.SetActive(true);
        }

        private void OnPlayFabError(PlayFabError error)
        {
            // On failure the login panel stays shown.
            Debug.Log("Error de PlayFab: " + error.Error.ToString() + " " + error.ErrorMessage);
        }

        public string GetUserName()
        {
            // Null until a login or registration succeeds.
            return userName;
        }
    }
}
