/*
 * Each frame, stretches a BoxCollider2D from its own pivot to target, width units wide.
 */
using UnityEngine;

//stretches a 2D BoxCollider to attach 2 objects
public class MGBoxCol2DLine : MonoBehaviour
{
    public BoxCollider2D box;
    public Transform target;
    public float width = 0.5f;

    private void Start()
    {
        if (box == null) box = GetComponent<BoxCollider2D>();
    }

    private void Update()
    {
        UpdateLine();
    }

    public void UpdateLine()
    {
        if (box != null && target != null)
        {
            var offset = target.position - box.transform.position;
            box.transform.LookAt2D(target);
            box.size = new Vector2(offset.magnitude, width);
            // Half the length on local x keeps one end at the pivot; a target 4 units away gives
            // size (4, width) and offset (2, 0).
            box.offset = new Vector2(offset.magnitude * 0.5f, 0);
        }
    }

    private void OnValidate()
    {
        if(MGUtils.isOnEditor)
            UpdateLine();
    }
}
