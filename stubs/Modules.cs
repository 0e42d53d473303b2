// Plain stand-in for the Unity engine's scene, UI and TextMeshPro members that src/ calls.
namespace UnityEngine.SceneManagement
{
    // The scene is made at the end of the frame.
    public static class SceneManager
    {
        public static void LoadScene(string name) => Engine.pending = name;
    }
}

namespace UnityEngine.UI { public class Image : Component { public Sprite sprite; } }

namespace TMPro { public class TMP_Text : UnityEngine.Component { public string text; } }
