/*
 * Holds bullet visual settings such as per-type scale, sprites and colliders behind a lazily
 * filled static accessor. The first read takes the component from the prefab loaded from Resources
 * at "MG/MGBulletConfig", and later reads return the cached one.
 */
using UnityEngine;

public class MGBulletConfig : MonoBehaviour 
{
	[Tooltip("Bullet visual scale based on type (level).")]
    public FloatArray[] typeScale;
	public Sprite[] imageBull;
	public Sprite[] imageBullMini;
	public Collider2D[] coll;
    public static MGBulletConfig _instance;
    public static MGBulletConfig instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = Resources.Load<GameObject>("MG/MGBulletConfig").GetComponent<MGBulletConfig>();
                _instance.gameObject.name = "MGBulletConfig";
            }
            return _instance;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
