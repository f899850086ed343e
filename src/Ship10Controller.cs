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

    /// <summary>
    /// The protect balls still circling; each one an enemy touches is used up.
    /// </summary>
    public int countBall;
    public GameObject[] balls = new GameObject[0];

    /// <summary>
    /// With every ball used up, the balls come back after ballCooldown seconds.
    /// </summary>
    public float ballCooldown = 10f;

    public void CheckBallState()
    {
        if (countBall <= 0)
            Invoke("RefillBalls", ballCooldown);
    }

    void RefillBalls()
    {
        foreach (GameObject ball in balls)
            ball.SetActive(true);
        countBall = balls.Length;
    }
}
