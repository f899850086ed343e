/// <summary>
/// One rock of a rock wave, as read from its JSON entry.
/// </summary>
public class StoneObject
{
    public float x;
    public bool isDrop;
    public int point;
    public int type;
    public int percentDrop;
    public float hp;
    public float speed;
    public float delayTime;
}
