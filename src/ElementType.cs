/// <summary>
/// The element of an effect; Null is none. Its name picks the pooled effect, e.g. "ElemDBomb_Fire".
/// </summary>
public enum ElementType
{
    Null,
    Fire,
    Ice
}
