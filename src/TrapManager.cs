/*
 * Drives the timed hazards. Start picks one of three loops: drone mission, late campaign levels,
 * or event levels above 10. Each loop waits, plays a danger sound, fires a random trap different
 * from the last one, and restarts itself. The class also runs per-ship skill loops that fire traps
 * on fixed cooldowns, plus timed frozen and shield windows exposed through public flags. Every
 * loop runs as a coroutine on this component, so StopAll or StopAllSkillShip ends traps, skills
 * and open windows together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrapManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; ghost items reach the ghost trap through it.
	/// </summary>
	public static TrapManager instance;

	public TrapRocket trapRocket;
	public TrapExploseArena trapExplose;
	public TrapPoisonArena trapPoison;
	public TrapLaserArena trapLaser;
	public TrapWebSpider trapWeb;
	public TrapGhostFly trapGhost;
	public TrapGift trapGift;
	public TrapTotemArena trapTotem;
	public TrapWallArena trapWall;
	public TrapBlackHole trapBlackHole;

	int randomTrap;
	/// <summary>
	/// Holds the trap fired last. It starts at 0, so the first pick of any loop also avoids trap 0.
	/// </summary>
	int currentTrap;
	float timeNext;
	/// <summary>
	/// Traps 0 up to this value minus one can be picked, capped at 10 to match the ten switch
	/// cases.
	/// </summary>
	int maxTrapEnable;

	[Header("Skill")]
	#region skill 23
	//explose
	WaitForSeconds coolDownSkill23;
	/// <summary>
	/// Holds the handle of the latest bronze skill run, which StopSkillShip uses.
	/// </summary>
	Coroutine corActiveSkill23;
	bool allowSkillActive = false;
	#endregion
	#region skill 33
	//rocket
	WaitForSeconds coolDownSkill33;
	Coroutine corActiveSkill33;
	#endregion
	#region skill 43
	//gift
	WaitForSeconds coolDownSkill43;
	Coroutine corActiveSkill43;
	#endregion
	#region skill 73
	//frozen
	public bool isFrozen;
	/// <summary>
	/// Reset to 0 each time a frozen window ends.
	/// </summary>
	public int countEnemyFrozen;
	WaitForSeconds coolDownSkill73;
	Coroutine corActiveSkill73;
	#endregion

	#region skill 74
	//shield
	public bool isShield;
	public int countEnemyShield;
	#endregion


	private void Awake()
	{
		instance = this;
		// Cached once so each skill loop reuses the same wait: 60 seconds for explosions and
		// frozen, 80 for rockets and gifts.
		coolDownSkill23 = new WaitForSeconds(60);
		coolDownSkill33 = new WaitForSeconds(80);
		coolDownSkill43 = new WaitForSeconds(80);
		coolDownSkill73 = new WaitForSeconds(60);
	}

	// Use this for initialization
	void Start()
	{
		// The drone mission check comes first and returns, so it overrides the campaign and event
		// loops.
		if (ItemManager.isSpecialDrone)
		{
            StartCoroutine(ActiveInDroneMission());
            return;
		}
		// Campaign traps start at level 149 and skip levels 152, 156 and 160.
		if (GameManager.Instance.isCampaign && GameManager.levelScene >= 149
			&& GameManager.levelScene != 152 && GameManager.levelScene != 156 && GameManager.levelScene != 160)
		{
			StartCoroutine(ActiveInCampaign());
		}
		else if (GameManager.Instance.isEvent && DecodeData.Get("Level" + GAMESTATE.nameEvent, 1) > 10)
		{
			StartCoroutine(ActiveInEvent());
		}
	}

	public void StopAll()
	{
		StopAllCoroutines();
	}

	IEnumerator ActiveInCampaign()
	{
		timeNext = Random.Range(15f, 30f);

		// Level 149 gives 4 traps (0 to 3), and each later level adds one, so level 155 onward
		// reaches the cap of 10.
		maxTrapEnable = 3 + GameManager.levelScene - 148;
		if (maxTrapEnable >= 10)
		{
			maxTrapEnable = 10;
		}

		randomTrap = Random.Range(0, maxTrapEnable);
		// Rerolls until the pick differs from the previous trap, so the same trap never fires
		// twice in a row.
		while (randomTrap == currentTrap)
		{
			randomTrap = Random.Range(0, maxTrapEnable);
		}

		yield return new WaitForSeconds(timeNext);

		SoundManager.instance.PlaySoundFx(GAMESTATE.SOUND_DANGER);
		// The cases map pick numbers to traps, so a larger maxTrapEnable unlocks the traps in this
		// order.
		switch (randomTrap)
		{
			case 0:
				trapExplose.Active();
				break;
			case 1:
				trapBlackHole.Active();
				break;
			case 2:
				trapPoison.Active();
				break;
			case 3:
				trapRocket.Active();
				break;
			case 4:
				trapTotem.Active();
				break;
			case 5:
				trapWeb.Active();
				break;
			case 6:
				trapGhost.Active();
				break;
			case 7:
				trapWall.Active();
				break;
			case 8:
				trapLaser.Active();
				break;
			case 9:
				trapGift.Active();
				break;
			default:
				break;
		}

		currentTrap = randomTrap;

		// A new coroutine replaces this one, so the loop lasts until the coroutines are stopped.
		StartCoroutine(ActiveInCampaign());
	}
    IEnumerator ActiveInDroneMission()
    {
        // A higher special drone level lowers the upper end of the wait; for example, level 3
        // gives 15 to 22 seconds.
        timeNext = Random.Range(15f, 25f - ItemManager.levelDroneSpecial);

        // Level 0 gives five traps, and level 5 reaches the cap.
        maxTrapEnable = 5 + ItemManager.levelDroneSpecial;
        if (maxTrapEnable >= 10)
        {
            maxTrapEnable = 10;
        }

        randomTrap = Random.Range(0, maxTrapEnable);
        while (randomTrap == currentTrap)
        {
            randomTrap = Random.Range(0, maxTrapEnable);
        }

        yield return new WaitForSeconds(timeNext);

        SoundManager.instance.PlaySoundFx(GAMESTATE.SOUND_DANGER);
        switch (randomTrap)
        {
            case 0:
                trapExplose.Active();
                break;
            case 1:
                trapBlackHole.Active();
                break;
            case 2:
                trapPoison.Active();
                break;
            case 3:
                trapRocket.Active();
                break;
            case 4:
                trapTotem.Active();
                break;
            case 5:
                trapWeb.Active();
                break;
            case 6:
                trapGhost.Active();
                break;
            case 7:
                trapWall.Active();
                break;
            case 8:
                trapLaser.Active();
                break;
            case 9:
                trapGift.Active();
                break;
            default:
                break;
        }

        currentTrap = randomTrap;

        StartCoroutine(ActiveInDroneMission());
    }
    IEnumerator ActiveInEvent()
	{
		timeNext = Random.Range(30f, 50f);
		// Event level 11 gives 4 traps, and level 17 reaches the cap of 10.
		maxTrapEnable = 3 + DecodeData.Get("Level" + GAMESTATE.nameEvent, 1) - 10;
		if (maxTrapEnable >= 10)
		{
			maxTrapEnable = 10;
		}

		randomTrap = Random.Range(0, maxTrapEnable);
		while (randomTrap == currentTrap)
		{
			randomTrap = Random.Range(0, maxTrapEnable);
		}

		yield return new WaitForSeconds(timeNext);

		SoundManager.instance.PlaySoundFx(GAMESTATE.SOUND_DANGER);
		switch (randomTrap)
		{
			case 0:
				trapExplose.Active();
				break;
			case 1:
				trapBlackHole.Active();
				break;
			case 2:
				trapPoison.Active();
				break;
			case 3:
				trapRocket.Active();
				break;
			case 4:
				trapTotem.Active();
				break;
			case 5:
				trapWeb.Active();
				break;
			case 6:
				trapGhost.Active();
				break;
			case 7:
				trapWall.Active();
				break;
			case 8:
				trapLaser.Active();
				break;
			case 9:
				trapGift.Active();
				break;
			default:
				break;
		}

		currentTrap = randomTrap;

		// The event loop ends once the wave count reaches 9.
		if (LevelManager.Instance.GetWave() < 9)
			StartCoroutine(ActiveInEvent());
	}

	private void Update()
	{
		// Function keys fire each trap at once, and F11 opens a frozen window.
		if (Input.GetKeyDown(KeyCode.F12))
		{
			trapRocket.Active();
		}
		if (Input.GetKeyDown(KeyCode.F2))
		{
			trapExplose.Active();
		}
		if (Input.GetKeyDown(KeyCode.F3))
		{
			trapPoison.Active();
		}
		if (Input.GetKeyDown(KeyCode.F4))
		{
			trapLaser.Active();
		}
		if (Input.GetKeyDown(KeyCode.F5))
		{
			trapWeb.Active();
		}
		if (Input.GetKeyDown(KeyCode.F6))
		{
			trapGhost.Active();
		}
		if (Input.GetKeyDown(KeyCode.F7))
		{
			trapGift.Active();
		}
		if (Input.GetKeyDown(KeyCode.F8))
		{
			trapTotem.Active();
		}
		if (Input.GetKeyDown(KeyCode.F9))
		{
			trapWall.Active();
		}
		if (Input.GetKeyDown(KeyCode.F10))
		{
			trapBlackHole.Active();
		}
		if (Input.GetKeyDown(KeyCode.F11))
		{
			ActiveFrozen();
		}
	}

	#region skill23

	/// <summary>
	/// Sets allowSkillActive five seconds after it starts.
	/// </summary>
	IEnumerator WaitAllowActiveSkill()
	{
		yield return new WaitForSeconds(5);
		allowSkillActive = true;
	}

	#endregion
	#region skill33
	#endregion
	#region skill43
	#endregion
	#region skill73

	public void ActiveFrozen()
	{
		MGDebug.Log(DevId.Quarelix, "Active Frozen");
		StartCoroutine(WaitActiveFrozen());
	}

	/// <summary>
	/// isFrozen stays true for 5 seconds. Overlapping calls run separate timers, so the earliest
	/// one to finish clears the flag.
	/// </summary>
	IEnumerator WaitActiveFrozen()
	{
		isFrozen = true;

		yield return new WaitForSeconds(5f);

		isFrozen = false;

		countEnemyFrozen = 0;
	}

	#endregion

	#region skill74
	public void ActiveShield()
	{
		MGDebug.Log(DevId.Quarelix, "Active Shield");
		StartCoroutine(WaitActiveShield());
	}

	/// <summary>
	/// Follows the same 5-second pattern as the frozen window, for isShield and countEnemyShield.
	/// </summary>
	IEnumerator WaitActiveShield()
	{
		isShield = true;

		yield return new WaitForSeconds(5f);

		isShield = false;

		countEnemyShield = 0;
	}

	#endregion

	/// <summary>
	/// Only the bronze, silver, gold and immortal ship types start a skill loop; the other types do
	/// nothing.
	/// </summary>
	public void ActiveSkillShip(int typeShip)
	{
		switch (typeShip)
		{
			case (int)ObjID.BRONZE_SHIP:
				corActiveSkill23 = StartCoroutine(SkillShip23());
				break;
			case (int)ObjID.SILVER_SHIP:
				corActiveSkill33 = StartCoroutine(SkillShip33());
				break;
			case (int)ObjID.GOLD_SHIP:
				corActiveSkill43 = StartCoroutine(SkillShip43());
				break;
			case (int)ObjID.PLATINUM_SHIP:
				break;
			case (int)ObjID.DIAMOND_SHIP:
				break;
			case (int)ObjID.IMMORTAL_SHIP:
				corActiveSkill73 = StartCoroutine(SkillShip73());
				break;
			case (int)ObjID.LEGEND_SHIP:
				break;
			case (int)ObjID.MASTER_SHIP:
				break;
			case (int)ObjID.CHAMPION_SHIP:
				break;
		}
	}

	public void StopAllSkillShip()
	{
		StopAllCoroutines();
	}

	/// <summary>
	/// Stops a skill loop by its stored handle. Each SkillShip coroutine replaces that handle with
	/// its successor, so the latest run is the one stopped.
	/// </summary>
	public void StopSkillShip(int typeShip)
	{
		switch (typeShip)
		{
			case (int)ObjID.BRONZE_SHIP:
				StopCoroutine(corActiveSkill23);
				break;
			case (int)ObjID.SILVER_SHIP:
				StopCoroutine(corActiveSkill33);
				break;
			case (int)ObjID.GOLD_SHIP:
				StopCoroutine(corActiveSkill43);
				break;
			case (int)ObjID.PLATINUM_SHIP:
				break;
			case (int)ObjID.DIAMOND_SHIP:
				break;
			case (int)ObjID.IMMORTAL_SHIP:
				StopCoroutine(corActiveSkill73);
				break;
			case (int)ObjID.LEGEND_SHIP:
				break;
			case (int)ObjID.MASTER_SHIP:
				break;
			case (int)ObjID.CHAMPION_SHIP:
				break;
		}
	}

	IEnumerator SkillShip23() // Ship Bronze: Explose
	{
		// Fires the trap at once, then again after each cooldown.
		trapExplose.Active();
		yield return coolDownSkill23;
		corActiveSkill23 = StartCoroutine(SkillShip23());
	}

	IEnumerator SkillShip33() // Ship Silver: Rocket
	{
		trapRocket.Active();
		yield return coolDownSkill33;
		corActiveSkill33 = StartCoroutine(SkillShip33());
	}

	IEnumerator SkillShip43() // Ship Gold: Gift
	{
		trapGift.Active();
		yield return coolDownSkill43;
		corActiveSkill43 = StartCoroutine(SkillShip43());
	}

	IEnumerator SkillShip73() // Ship Immortal: Frozen
	{
		ActiveFrozen();
		yield return coolDownSkill73;
		corActiveSkill73 = StartCoroutine(SkillShip73());
	}

	/// <summary>
	/// Returns false on every path.
	/// </summary>
	public bool CheckDropEvolveStone()
	{
		int maxStone = 0;
		if (GameManager.Instance.isCampaign)
		{
			if (GameManager.levelScene >= DecodeData.Get(GAMESTATE.LEVEL, 0))
				maxStone = 6;
			else
				maxStone = 2;
		}

		return false;
	}
}
