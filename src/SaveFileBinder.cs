using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

// Reads a save file's types: only the game's own types and the plain values and collections that hold them, so a
// save file replaced or shared by someone else cannot make BinaryFormatter build any other object.
public sealed class SaveFileBinder : SerializationBinder
{
    /// <summary>
    /// The comparers are listed because a Dictionary saves its comparer with its entries.
    /// </summary>
    static readonly HashSet<string> Collections = new HashSet<string>
    {
        "System.Collections.Generic.List`1",
        "System.Collections.Generic.Dictionary`2",
        "System.Collections.Generic.KeyValuePair`2",
        "System.Collections.Generic.GenericEqualityComparer`1",
        "System.Collections.Generic.ObjectEqualityComparer`1",
        "System.Tuple`3",
    };

    public override Type BindToType(string assemblyName, string typeName)
    {
        // An unknown type gives null here and is refused like a forbidden one.
        Type type = Type.GetType(typeName + ", " + assemblyName);
        if (type == null || !Allowed(type))
        {
            throw new SerializationException("A save file cannot hold " + typeName);
        }
        return type;
    }

    static bool Allowed(Type type)
    {
        if (type.IsArray)
        {
            return Allowed(type.GetElementType());
        }
        if (type.IsGenericType)
        {
            // Dictionary<string, List<int>> passes: both definitions are listed, and string and
            // int are allowed.
            return Collections.Contains(type.GetGenericTypeDefinition().FullName) && Array.TrueForAll(type.GetGenericArguments(), Allowed);
        }
        return type.Assembly == typeof(SaveFileBinder).Assembly || type.IsPrimitive || type == typeof(string) || type == typeof(DateTime);
    }
}
