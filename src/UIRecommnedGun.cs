using TordeFen;
using UnityEngine;

/// <summary>
/// Offer before a level of a ship (ItemManager.shipRecommend), a card or a skin.
/// </summary>
public class UIRecommnedGun : SingletonPopup<UIRecommnedGun>
{
    public GameObject objShip;
    public GameObject objCard;
    public GameObject objSkin;

    public void Show(TypeRecommend type)
    {
        objShip.SetActive(type == TypeRecommend.SHIP);
        objCard.SetActive(type == TypeRecommend.CARD);
        objSkin.SetActive(type == TypeRecommend.SKIN);
        base.Show();
    }
}
