// Stands in for the Unity engine's scene loading; the host builds a scene's objects when
// sceneLoaded is raised.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        static Scene active;
        static string next;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            next = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// At the start of the step after LoadScene, as Unity loads on the next frame: the current
        /// scene's objects end and the named scene becomes the active one.
        /// </summary>
        internal static void Load()
        {
            if (next != null)
            {
                Engine.objects.Clear();
                active = new Scene { name = next };
                next = null;
                sceneLoaded?.Invoke(active, LoadSceneMode.Single);
            }
        }
    }
}
