// Stand-in for Unity's UnityEngine.UI (not on these machines, served by no registry): only the members
// the game calls. Text measures itself from its characters, as there is no font renderer.
using System.Linq;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;

        public float preferredWidth => (text ?? "").Split('\n').Max(line => line.Length) * fontSize * 0.5f;

        public float preferredHeight => (text ?? "").Split('\n').Length * fontSize * 1.15f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }
}
