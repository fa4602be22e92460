using UnityEngine;

public class VerifyName : MonoBehaviour
{

	public GameObject Boton;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}


	public void Verify(UnityEngine.UI.InputField texto)
	{
		// Needs five or more characters; four or fewer hide the button.
		if(texto.text.Length>4)
		{
			Boton.SetActive(true);
		}
		else
		{
			Boton.SetActive(false);
		}
	}
}
