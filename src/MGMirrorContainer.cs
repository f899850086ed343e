using UnityEngine;

//holds all the mirrored objects
public class MGMirrorContainer : MonoBehaviour
{
}
