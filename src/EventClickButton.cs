using UnityEngine;

/// <summary>
/// A clickable sprite: a mouse click on its collider raises OnClickButton.
/// </summary>
public class EventClickButton : MonoBehaviour
{
    public delegate void ClickButton();

    public event ClickButton OnClickButton;

    public void OnMouseUpAsButton()
    {
        if (OnClickButton != null)
        {
            OnClickButton();
        }
    }
}
