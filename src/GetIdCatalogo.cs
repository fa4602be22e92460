using UnityEngine;

/// <summary>
/// Reports the catalogue item id stored on this object.
/// </summary>
public class GetIdCatalogo : MonoBehaviour
{
	public int id;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public int GetId()
    {
        return id;
    }
}
