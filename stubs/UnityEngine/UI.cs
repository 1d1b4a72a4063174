// Stand-in for Unity's UI components: what the scripts read and write, nothing drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour { public Color color = Color.white; }
    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }
    public class Selectable : Behaviour { public bool interactable = true; }
    public class Button : Selectable { }
    public class Toggle : Selectable { public bool isOn; }
}
