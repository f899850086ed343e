using UnityEngine;

/// <summary>
/// Ship 10: its beam skill and its one revive (isRelife once used).
/// </summary>
public class Ship10Controller : MonoBehaviour
{
    public bool isRelife;
    public GameObject skill;

    public void ChangeLife()
    {
        isRelife = true;
    }

    public void DisableSkill()
    {
        skill.SetActive(false);
    }

    public void StopSkill()
    {
        skill.SetActive(false);
    }

    public void ReStartSkill()
    {
        skill.SetActive(true);
    }
}
