/*
 * Lazy singleton base for MonoBehaviours: Instance returns the cached T, else one found in loaded
 * scenes, else a new GameObject with T that survives scene loads.
 */
using UnityEngine;

namespace Localization
{
	public class Singleton<T> : MonoBehaviour 
	where T : MonoBehaviour
	{
		protected static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                    {
                        var singletonObject = new GameObject();
                        DontDestroyOnLoad(singletonObject);
                        _instance = singletonObject.AddComponent<T>();
                    }
                }

                return _instance;
            }
        }

        protected virtual void Awake()
        {
            // Each Awake overwrites the reference, so the latest awakened T becomes Instance;
            // earlier ones stay alive.
            _instance = this as T;
        }
    }
}
