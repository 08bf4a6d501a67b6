// Stand-in for Unity's UI text, not Unity: the script writes it and the host reads it.
namespace UnityEngine.UI;

public class Text : Component {
    public string text;
}
