using UnityEngine;

/// <summary>
/// Removes its own GameObject when Destruirme is called.
/// </summary>
public class DeleterAnArmor : MonoBehaviour {
    // Use this for initialization
  
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


  public void Destruirme()
    {
    

        Destroy(gameObject);
    }
}
