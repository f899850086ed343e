using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cards screen: a card's image is lit once the card is owned, grey before.
/// </summary>
public class CardManager : Singleton<CardManager>
{
    public BuyCardManager[] cards = new BuyCardManager[0];
    public Image[] imgCards = new Image[0];

    public void UpdateColor()
    {
        for (int i = 0; i < cards.Length; i++)
        {
            imgCards[i].color = DecodeData.Get(cards[i].idCard + "DC", 0) >= cards[i].typeCard ? Color.white : Color.gray;
        }
    }
}
