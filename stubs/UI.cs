// Stand-in for the Unity engine (see README): the UI text label, which is not drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }
}
