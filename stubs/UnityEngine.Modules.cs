// The rest of the stand-in for the Unity engine (see UnityEngine.cs).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { public static void LoadScene(int sceneBuildIndex) => Engine.load = sceneBuildIndex; }
}
namespace UnityEngine.UI
{
    public class Slider : Component { public float value; }
    public class Text : Component { public string text; }
}
namespace UnityEngine.Audio
{
    public class AudioMixer { }
}
