using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches the sprite of this object's SpriteRenderer, or of its UI Image, to one of its sprites.
/// </summary>
public class ImageChange : MonoBehaviour
{
    public Sprite[] sprites;

    public void ChangeImage(int index)
    {
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        if (sr != null)
            sr.sprite = sprites[index];
        else
            GetComponent<Image>().sprite = sprites[index];
    }

    /// <summary>
    /// Changes this image and every ImageChange below it, e.g. an enemy's body and wings.
    /// </summary>
    public void ChangeAll(int index)
    {
        foreach (ImageChange ic in GetComponentsInChildren<ImageChange>(true))
            ic.ChangeImage(index);
    }

    public void ChangeImageUI(int index)
    {
        GetComponent<Image>().sprite = sprites[index];
    }
}
