/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;
using System.Security.Cryptography;

public class BulletNew : MonoBehaviour
{
}
