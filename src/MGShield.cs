using UnityEngine;

/// <summary>
/// A shield that can be put up and taken down.
/// </summary>
public class MGShield : MonoBehaviour
{
    public void Engage(bool isOn)
    {
        gameObject.SetActive(isOn);
    }
}
