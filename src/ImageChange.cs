using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps this object's image between the sprites it holds.
/// </summary>
public class ImageChange : MonoBehaviour
{
    public Sprite[] sprites = new Sprite[0];

    public void ChangeImageUI(int index)
    {
        GetComponent<Image>().sprite = sprites[index];
    }
}
