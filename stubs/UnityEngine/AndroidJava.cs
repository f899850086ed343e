// Stand-in for the Unity engine's AndroidJavaClass and AndroidJavaObject (calls into Java on Android).
// There is no Java VM here: a call that returns a Java object gives an empty one, and every other
// call or field read gives the default value (0, null), so a list reads as empty.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Empty<T>();
        }

        public T Get<T>(string fieldName)
        {
            return Empty<T>();
        }

        public T GetStatic<T>(string fieldName)
        {
            return Empty<T>();
        }

        public void Dispose()
        {
        }

        static T Empty<T>()
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("java.lang.Object") : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
