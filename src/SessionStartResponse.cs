/*
 * Reply to the session-start request, adding nothing to ARBaseResponse.
 */
using UnityEngine;
using GameDevWare.Serialization;

public class SessionStartResponse : ARBaseResponse
{

}
