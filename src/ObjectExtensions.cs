using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public static class ObjectExtensions
{
    /// <summary>
    /// The object's properties that match the binding flags, by name, with their values.
    /// </summary>
    public static IDictionary<string, object> ToDictionary(this object source, BindingFlags bindingAttr)
    {
        return source.GetType().GetProperties(bindingAttr).ToDictionary(p => p.Name, p => p.GetValue(source, null));
    }
}
