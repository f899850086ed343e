using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The label of the player's power level.
/// </summary>
[RequireComponent(typeof(Text))]
public class PowerController : SingletonGame<PowerController>
{
    public void UpdateText()
    {
        GetComponent<Text>().text = PlayerController.Instance.levelBull.ToString();
    }
}
