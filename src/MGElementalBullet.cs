/*
 * Reuses MGEffectAttacher's follow-and-detach behaviour unchanged and adds nothing.
 */
using UnityEngine;

public class MGElementalBullet : MGEffectAttacher
{
}
