using UnityEngine;
using System.Security.Cryptography;
using DG.Tweening;
using MiniJSON;

/// <summary>
/// Has no members.
/// </summary>
public class BulletNew : MonoBehaviour
{
}
