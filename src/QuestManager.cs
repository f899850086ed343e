/*
 * A component whose Start and Update do nothing.
 */
using UnityEngine;

public class QuestManager : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
		
	}
}
