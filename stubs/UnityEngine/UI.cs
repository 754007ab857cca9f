/*
 * Stand-in for the Unity engine's UI, audio mixer and scene modules, not the engine itself: the
 * members the game's scripts call. Nothing is drawn or heard.
 */
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Font font;
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        /// <summary>The snapshot the mixer last went to.</summary>
        public static AudioMixerSnapshot current => Engine.snapshot;

        public void TransitionTo(float timeToReach) => Engine.snapshot = this;

        public override string ToString() => name + (current == this ? " (active)" : "");
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
