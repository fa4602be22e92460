using UnityEngine;

public class PlayerEditing : MonoBehaviour
{
    [Header("Materiales del cuerpo")]
    public Material HeadMat;
    public Texture[] HeadTextures;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeHeadMaterial(int pos)
    {
        // pos must index HeadTextures; this changes every renderer sharing HeadMat.
        HeadMat.mainTexture = HeadTextures[pos];
    }
}
