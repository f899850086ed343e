// Stand-in for the Unity engine (UnityEngine): prefabs that Resources.Load reads, written as plain data.
// A prefab file maps each component's type name to its field values; a number given for an array of
// engine objects makes that many blank ones (components on children named after the field).
using System;
using System.IO;
using System.Reflection;
using LitJson;

namespace UnityEngine
{
    static class PrefabData
    {
        internal static GameObject Load(string file, string name)
        {
            JsonData data = JsonMapper.ToObject(File.ReadAllText(file));
            var go = new GameObject(name);
            foreach (string typeName in data.Keys)
            {
                Type type = typeof(PrefabData).Assembly.GetType(typeName);
                Component c = go.GetComponent(type) ?? go.AddComponent(type);
                foreach (string fieldName in data[typeName].Keys)
                {
                    FieldInfo f = type.GetField(fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                    JsonData value = data[typeName][fieldName];
                    Type element = f.FieldType.GetElementType();
                    if (value.IsInt && element != null && typeof(Object).IsAssignableFrom(element))
                        f.SetValue(c, Blanks(go, element, fieldName, (int)value));
                    else
                        f.SetValue(c, JsonMapper.ToObject(value.ToJson(), f.FieldType));
                }
            }
            return go;
        }

        static Array Blanks(GameObject owner, Type type, string name, int count)
        {
            Array arr = Array.CreateInstance(type, count);
            for (int i = 0; i < count; i++)
            {
                Object o;
                if (typeof(Component).IsAssignableFrom(type))
                {
                    var child = new GameObject(name + i);
                    child.transform.SetParent(owner.transform, false);
                    o = child.AddComponent(type);
                }
                else o = (Object)Activator.CreateInstance(type);
                o.name = name + i;
                arr.SetValue(o, i);
            }
            return arr;
        }
    }
}
