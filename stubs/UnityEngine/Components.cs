// Stand-in for the Unity engine (UnityEngine): audio, renderers, Animator, TextMesh and Camera.
// They keep their state and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, time;
        public bool loop, mute, playOnAwake = true;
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

        public void UnPause()
        {
            isPlaying = true;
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
        public static float volume = 1;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material sharedMaterial = new Material();
        public int sortingOrder;
        public string sortingLayerName = "Default";

        public bool isVisible
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
        public Vector2 size = Vector2.one;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1;
        public string currentState;
        public readonly List<string> played = new List<string>();

        public void Play(string stateName, int layer = -1, float normalizedTime = 0)
        {
            currentState = stateName;
            played.Add(stateName);
        }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
            played.Add(name);
        }

        public void ResetTrigger(string name)
        {
            parameters.Remove(name);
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

        public int GetInteger(string name)
        {
            return parameters.TryGetValue(name, out object v) && v is int i ? i : 0;
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public float GetFloat(string name)
        {
            return parameters.TryGetValue(name, out object v) && v is float f ? f : 0;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Color backgroundColor = Color.black;
        public bool orthographic = true;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : FindObjectOfType<Camera>();
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            return position;
        }
    }
}
