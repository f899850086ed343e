using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// Each test starts on an empty scene, fresh prefs and time zero.
    public abstract class EngineTest
    {
        protected EngineTest()
        {
            Host.Reset();
            PlayerPrefs.DeleteAll();
        }

        protected static T Make<T>(string name = null) where T : Component
        {
            return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
        }
    }
}
