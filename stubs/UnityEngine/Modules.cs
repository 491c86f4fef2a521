// Stand-in for Unity's UI, scene management, social platforms, analytics and rendering modules:
// only what src/ uses, and Button.onClick as the host's way to click.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public Action onClick;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        // Loaded at the start of the next frame, by the host's builder for that build index.
        public static void LoadScene(int buildIndex) => Engine.pending = buildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene };
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IScore
    {
        long value { get; }
        int rank { get; }
    }

    public enum TimeScope { Today }
}

namespace UnityEngine.Analytics
{
    public static class AnalyticsEvent
    {
        public static void Custom(string eventName, IDictionary<string, object> eventData) =>
            Debug.Log("analytics: " + eventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
    }
}

namespace UnityEngine.Rendering
{
    // GameMaster imports this namespace and uses nothing of it.
    static class Unused { }
}
