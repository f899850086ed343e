using UnityEngine;
using System.Collections.Generic;

// dùng quản lý số lượng Particle bắn ra theo từng loại ImpactType
public class MGEffectManager
{
    public static Dictionary<ImpactType, int> impactCount = new Dictionary<ImpactType, int>();
	// keeps track of how many impact effects are on the scene. creating too many at a time can cause laggy result
	public static Dictionary<ImpactType, int> impactCountMax = new Dictionary<ImpactType, int>();
    /// <summary>
    /// Counts are reset on every call, but the maximums are read from config only once.
    /// </summary>
    public static void Init()
    {
		impactCount.Clear();
        impactCount[ImpactType.BulletImpact] = 0;
        impactCount[ImpactType.DeadExplosion] = 0;

		if (impactCountMax == null || impactCountMax.Count == 0)
		{
			impactCountMax.Clear();
			for (int i = 0; i < GameManager.configGame["maxImpactCount"].Count; i++)
			{
				string value = GameManager.configGame["maxImpactCount"].GetKeyByIndex(i);
				// Config keys must match ImpactType names exactly, or Enum.Parse throws.
				impactCountMax[(ImpactType)System.Enum.Parse(typeof(ImpactType), value)] = GameManager.configGame["maxImpactCount"][value].ToInt();
			}
		}
    }
	public static bool isMaxImpactCount(ImpactType iType)
	{
		// Throws for an ImpactType with no entry in both dictionaries; only BulletImpact and
		// DeadExplosion are given counts.
		return impactCount [iType] >= impactCountMax [iType];
	}
	public static void AddImpact(ImpactType iType)
	{
		impactCount [iType]++;
	}
	/// <summary>
	/// Calls must pair with AddImpact, otherwise the count drifts and the limit turns too strict or
	/// too loose.
	/// </summary>
	public static void RemoveImpact(ImpactType iType)
	{
		impactCount [iType]--;
	}
}
