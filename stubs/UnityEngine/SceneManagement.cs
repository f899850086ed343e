// Stand-in for the Unity engine (UnityEngine.SceneManagement): loading a scene makes it the active
// one and destroys the objects not kept by DontDestroyOnLoad. An async load takes 0.9 s to reach
// progress 0.9; once activated it is done, and the scene opens at the end of the next frame.
// Scenes hold nothing here: the host builds what a scene would hold.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "Start", buildIndex = 0 };
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Host.pending.Add(() => Open(sceneName, mode));
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var op = new AsyncOperation();
            Action poll = null;
            poll = () =>
            {
                op.progress = Mathf.Min(0.9f, op.progress + Time.unscaledDeltaTime);
                if (op.progress < 0.9f || !op.allowSceneActivation)
                {
                    Host.pending.Add(poll);
                    return;
                }
                op.Finish();
                Host.pending.Add(() => Open(sceneName, mode));
            };
            Host.pending.Add(poll);
            return op;
        }

        static void Open(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (GameObject go in GameObject.all.ToArray())
                    if (go.transform.parent == null && !go.keptOnLoad) Object.DestroyImmediate(go);
            active = new Scene { name = sceneName, buildIndex = active.buildIndex + 1 };
            Time.timeSinceLevelLoad = 0;
            sceneLoaded?.Invoke(active, mode);
        }
    }
}
