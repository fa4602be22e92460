// Stand-in for UnityEngine.UI: the components keep their values; nothing is drawn.
namespace UnityEngine
{
    /// <summary>
    /// Holds only two of Unity's anchors, with Unity's values.
    /// </summary>
    public enum TextAnchor { UpperLeft = 0, MiddleCenter = 4 }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public TextAnchor alignment;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class InputField : Selectable
    {
        public string text = "";
    }
}
