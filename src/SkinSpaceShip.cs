/*
 * Serializable value type that holds a default sprite and three alternate skin sprites.
 */
using UnityEngine;
[System.Serializable]
public struct SkinSpaceShip
{
    public Sprite defaultSkin;
    public Sprite Skin1;
    public Sprite Skin2;
    public Sprite Skin3;
}
