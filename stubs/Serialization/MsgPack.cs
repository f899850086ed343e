// Stand-in for GameDevWare.Serialization's MsgPack: hands on to the MessagePack package, objects as
// maps keyed by member name (public fields and properties, base members included). The declared
// type T decides which members are written.
using System.IO;
using MessagePack;
using MessagePack.Resolvers;

namespace GameDevWare.Serialization
{
    public static class MsgPack
    {
        static readonly MessagePackSerializerOptions options = ContractlessStandardResolver.Options;

        public static void Serialize<T>(T value, Stream stream, SerializationOptions serializationOptions)
        {
            MessagePackSerializer.Serialize(stream, value, options);
        }

        public static T Deserialize<T>(Stream stream)
        {
            return MessagePackSerializer.Deserialize<T>(stream, options);
        }
    }
}
