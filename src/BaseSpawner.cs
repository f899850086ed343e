using UnityEngine;

public class BaseSpawner : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Hook for subclasses. The base version does nothing.
	/// </summary>
	public virtual void StartSpawn() {
		
	}
}
