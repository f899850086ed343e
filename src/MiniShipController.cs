using UnityEngine;

/// <summary>
/// A drone beside the ship: it leaves when its timeLife runs out and shows the guns of its power level.
/// </summary>
public class MiniShipController : MonoBehaviour
{
    public int posOrder, levelPower;
    public float timeLife;
    public GameObject[] guns;

    void Update()
    {
        timeLife -= Time.deltaTime;
        if (timeLife <= 0)
            gameObject.SetActive(false);
    }

    public void CheckState()
    {
        for (int i = 0; i < guns.Length; i++)
            guns[i].SetActive(i == Mathf.Min(levelPower, guns.Length - 1));
    }
}
