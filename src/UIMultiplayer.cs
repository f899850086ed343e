using UnityEngine;

/// <summary>
/// The PvP screen. Its x2 badge shows while bought PvP matches with double rewards remain.
/// </summary>
public class UIMultiplayer : MonoBehaviour
{
    public static UIMultiplayer instance;
    public GameObject x2Reward;

    void Awake()
    {
        instance = this;
    }

    public void CheckStateX2Reward()
    {
        x2Reward.SetActive(PlayerPrefs.GetInt("PvPMatchX2", 0) > 0);
    }
}
