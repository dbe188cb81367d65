// Stand-in for Unity's UI package (UnityEngine.UI) and RectTransform: inert components that hold the
// values the scripts set.
namespace UnityEngine
{
    public class RectTransform : Component
    {
        public Vector2 anchoredPosition, sizeDelta, anchorMin, anchorMax, pivot = new Vector2(0.5f, 0.5f);
        public Vector3 localScale { get => transform.localScale; set => transform.localScale = value; }
    }

    public struct Particle { public Vector3 position, velocity; public float energy, startEnergy, size; public Color color; }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;
        /// <summary>
        /// Null here unless a RectTransform was added by hand; Unity's Graphic requires one and
        /// adds it automatically.
        /// </summary>
        public RectTransform rectTransform => gameObject.GetComponent<RectTransform>();
    }
    public class Text : Graphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle;
        public TextAnchor alignment;
    }
    public class Image : Graphic
    {
        public Sprite sprite;
        public bool preserveAspect;
        public float fillAmount = 1;
    }
}
