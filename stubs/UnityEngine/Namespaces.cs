// Stand-in for the Unity engine (UnityEngine): the few members of UnityEngine.UI, SceneManagement,
// EventSystems and SocialPlatforms that the scripts name.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { public Color color { get; set; } = Color.white; }
    public class Text : Graphic { public string text { get; set; } = ""; public int fontSize { get; set; } = 14; }
    public class Image : Graphic { public Sprite sprite { get; set; } public float fillAmount { get; set; } = 1f; }
    public class RawImage : Graphic { public Texture texture { get; set; } }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Scene here carries only a name; Unity's Scene also gives buildIndex, path, isLoaded and
    /// other members.
    /// </summary>
    public struct Scene { public string name { get; internal set; } }
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Application.LoadLevelAsync(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Application.loadedLevelName }; }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { public static EventSystem current { get; set; } }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}
