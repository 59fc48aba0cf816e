// Stand-ins for Unity UI's Image, TextMesh Pro's text and a NaughtyAttributes editor attribute.
namespace UnityEngine.UI {
    public class Image { public Color color; public float fillAmount; }
}

namespace TMPro {
    public class TextMeshProUGUI { public string text; }
}

namespace NaughtyAttributes {
    public class ShowAssetPreview : System.Attribute { public ShowAssetPreview(int width, int height) { } }
}
