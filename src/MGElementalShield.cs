/*
 * Drives the fire or ice shield effect and the player's temperature. Awake stores the latest
 * instance in the static field that ItemInGamePlay checks. Activate(true) picks fire or ice from
 * the player's shieldType, plays only that particle system and sets the matching temperature; ice
 * also calls SuperSlowAll(10f). Activate(false) restores the default temperature and stops both
 * systems.
 */
using UnityEngine;
public class MGElementalShield : MonoBehaviour
{
	public bool isActivated;
	public static MGElementalShield instance;
	public bool activateOnEnabled;
	public ParticleSystem psShieldFire;
	public ParticleSystem psShieldIce;
	private void Awake()
	{
		instance = this;
	}
	private void OnEnable()
	{
		if (activateOnEnabled)
		{
			Activate(true);
		}
	}
	/// <summary>
	/// Turns the effect off only if it is currently active.
	/// </summary>
	private void OnDisable()
	{
		if (isActivated)
		{
			Activate(false);
		}
	}
	public void Activate(bool isOn)
	{
		isActivated = isOn;
		if (isOn && PlayerController.Instance.shieldType != ShieldType.Normal)
		{
			if (PlayerController.Instance.shieldType == ShieldType.Fire)
			{
				Player.Instance._temperature = Player.TEMPERATURE_BURNED;
				if (!psShieldFire.isPlaying)
				{
					psShieldFire.Play(true);
				}
				if (psShieldIce.isPlaying)
				{
					psShieldIce.Stop(true);
				}
			}
			else
			{
				Player.Instance._temperature = Player.TEMPERATURE_CHILLED;
				if (!psShieldIce.isPlaying)
				{
					psShieldIce.Play(true);
				}
				if (psShieldFire.isPlaying)
				{
					psShieldFire.Stop(true);
				}
				GameManager.Instance.SuperSlowAll(10f);
			}
			Player.Instance.temperature = Player.Instance._temperature;
		}
		else
		{
			Player.Instance.temperature = Player.TEMPERATURE_DEFAULT;
			psShieldFire.Stop(true);
			psShieldIce.Stop(true);
		}
	}
}
