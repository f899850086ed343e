/*
 * Token kinds a JSON reader reports, numbered 0 to 11, with None first and EndOfStream last.
 */
namespace GameDevWare.Serialization
{
    public enum JsonToken
    {
        None,
        BeginArray,
        EndOfArray,
        BeginObject,
        EndOfObject,
        Member,
        Number,
        StringLiteral,
        DateTime,
        Null,
        Boolean,
        EndOfStream
    }
}
