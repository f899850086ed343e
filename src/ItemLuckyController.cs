using UnityEngine;

/// <summary>
/// The lucky item a lucky enemy drops.
/// </summary>
public class ItemLuckyController : MonoBehaviour
{
}
