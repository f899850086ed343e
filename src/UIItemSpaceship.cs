/*
 * Shows one selectable ship entry. SetData stores the index and sets the unselected sprite, Init
 * wires the button, and a click switches to the selected sprite at that index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIItemSpaceship : MonoBehaviour
{
    public int indexItem;
    public Image imgItem;
    public List<Sprite> sprSelect, sprUnSelect;

    private Button btnSelect;

    public void Init()
    {
        btnSelect = GetComponent < Button >();
        btnSelect.onClick.AddListener(ClickSelect);
    }


    void ClickSelect()
    {
        imgItem.sprite = sprSelect[indexItem];
    }

    public void SetData(int index)
    {
        indexItem = index;
        imgItem.sprite = sprUnSelect[index];
    }
   
}
