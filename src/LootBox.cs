/*
 * Shows a loot box panel and a coin message through objects assigned in the inspector.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LootBox : MonoBehaviour {

    public GameObject[] Monedas;
    public GameObject LootBoxObj;

    public int maxCoins;
    [Header ("Coin")]
    public Text monedas;

    public GameObject MensajeObj;

    // Use this for initialization
    void Start () {
        

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Only activates LootBoxObj; the coin argument is not read.
    /// </summary>
    public void HabilitarLootBox (int monedas) {
        LootBoxObj.SetActive (true);
    }

    /// <summary>
    /// Waits one frame, then shows MensajeObj with the coin count in its text.
    /// </summary>
    IEnumerator Mensaje (int coins) {
        yield return null;
        MensajeObj.SetActive (true);
        monedas.text = coins.ToString ();
    }
}
