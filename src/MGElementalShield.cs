using UnityEngine;
/// <summary>
/// Fire or ice shield effect. The fire shield sets the temperature to 70, the ice shield to 30 and
/// slows everything, and switching it off resets the temperature to 50.
/// </summary>
public class MGElementalShield : MonoBehaviour
{
	public bool isActivated;
	public static MGElementalShield instance;
	public bool activateOnEnabled;
	public ParticleSystem psShieldFire;
	public ParticleSystem psShieldIce;
	private void Awake()
	{
		// The latest instance to wake becomes the static one that ItemInGamePlay calls.
		MGElementalShield.instance = this;
	}
	private void OnEnable()
	{
		if (this.activateOnEnabled)
		{
			this.Activate(true);
		}
	}
	private void OnDisable()
	{
		if (this.isActivated)
		{
			this.Activate(false);
		}
	}
	public void Activate(bool isOn)
	{
		this.isActivated = isOn;
		// Any shield type other than Normal and Fire is handled by the ice branch.
		if (isOn && PlayerController.Instance.shieldType != ShieldType.Normal)
		{
			if (PlayerController.Instance.shieldType == ShieldType.Fire)
			{
				Player.Instance._temperature = 70f;
				if (!this.psShieldFire.isPlaying)
				{
					this.psShieldFire.Play(true);
				}
				if (this.psShieldIce.isPlaying)
				{
					this.psShieldIce.Stop(true);
				}
			}
			else
			{
				Player.Instance._temperature = 30f;
				if (!this.psShieldIce.isPlaying)
				{
					this.psShieldIce.Play(true);
				}
				if (this.psShieldFire.isPlaying)
				{
					this.psShieldFire.Stop(true);
				}
				GameManager.Instance.SuperSlowAll(10f);
			}
			Player.Instance.temperature = Player.Instance._temperature;
		}
		else
		{
			Player.Instance.temperature = 50f;
			this.psShieldFire.Stop(true);
			this.psShieldIce.Stop(true);
		}
	}
}
