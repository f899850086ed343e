// Stand-in for the Unity engine (UnityEngine): audio, renderers, Animator, TextMesh and Camera.
// They keep their state and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;
        public bool loop;
        public bool isPlaying { get; private set; }
        public int playCount, pauseCount;

        public void Play()
        {
            isPlaying = true;
            playCount++;
        }

        public void Pause()
        {
            isPlaying = false;
            pauseCount++;
        }

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            playCount++;
        }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material sharedMaterial = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1;
        public string currentState;
        public readonly List<string> played = new List<string>();

        public void Play(string stateName, int layer = -1, float normalizedTime = 0)
        {
            currentState = stateName;
            played.Add(stateName);
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out object v) && v is bool b && b;
        }

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                // If no object is tagged MainCamera, this falls back to any Camera in the scene,
                // whereas Unity's Camera.main then gives null.
                return go != null ? go.GetComponent<Camera>() : FindObjectOfType<Camera>();
            }
        }

        /// <summary>
        /// Returns the world position unchanged; Unity instead maps it into viewport space, 0 to 1
        /// across the camera's view.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            return position;
        }
    }
}
