/*
 * Flags enum where SuppressTypeInformation (2) and PrettyPrint (4) combine, so 6 sets both; no
 * member uses 1.
 */
using System;

namespace GameDevWare.Serialization
{
    [Flags]
    public enum SerializationOptions
    {
        None = 0,
        SuppressTypeInformation = 2,
        PrettyPrint = 4
    }
}
