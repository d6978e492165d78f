// Stand-in for UnityEngine.UI's Text and Image: plain values that the host reads.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public float fillAmount = 1f;
    }
}
