/*
 * Toggles UI Text elements between a Spanish and an English string table, matched by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class Idiomas : MonoBehaviour {

	public Text[] elementos;
	public string[] spain;
	public string[] english;
	private int ActualIdiom;


	// Use this for initialization
	void Start () {
		// Starts at 1 so the ChangeIdiom call below flips it to 0 and shows Spanish first.
		ActualIdiom = 1;
		ChangeIdiom ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ChangeIdiom(){
		if (ActualIdiom == 1) {
			ActualIdiom = 0;
			ChangeLoop(spain);
		} else{
				ActualIdiom = 1;
			ChangeLoop(english);
		}
	}

	public void ChangeLoop(string[] textos){
		for(int i = 0; i < elementos.Length ; i++){
			elementos [i].text = textos [i];
		}
	}
}
