using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle HUD's temperature bar and the screen tint of the temperature state.
/// </summary>
public class GameHud : MonoBehaviour
{
    public Image temperatureBar;
    public Image screenTint;

    public void SetTemperature(float temperature)
    {
        temperatureBar.fillAmount = temperature / Player.TEMPERATURE_MAX;
    }

    public void SetScreenColorTemp(TemperatureState state)
    {
        screenTint.gameObject.SetActive(state != TemperatureState.normal);
        screenTint.color = state == TemperatureState.burned ? new Color(1, 0.3f, 0, 0.3f) : new Color(0.3f, 0.7f, 1, state == TemperatureState.frozen ? 0.5f : 0.3f);
    }
}
