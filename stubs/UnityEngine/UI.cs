// Stand-in for Unity's UI (UnityEngine.UI): the components that the game reads and writes.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    /// <summary>Its onClick is the player's press command.</summary>
    public class Button : Behaviour
    {
    }
}
