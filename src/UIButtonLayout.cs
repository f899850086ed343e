/*
 * Scales its object to 1.08 on X and Y while the pointer is over it and sets the scale back to (1,
 * 1, 1) when the pointer leaves.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButtonLayout : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private Transform mTrans;
    private Vector3 scale; 

    // Start is called before the first frame update
    void Start()
    {

        scale.Set(1.08f, 1.08f, 1);
        mTrans = gameObject.transform;
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        mTrans.localScale = scale;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        mTrans.localScale = Vector3.one;
    }
}
