/*
 * Base for survival match components: it adds the push component, takes the room id from the
 * overridable InitRoomId, and runs a coroutine that pings at once and then every pingCycle seconds
 * until stopped. Subclasses override PingInfo and the reply hooks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SurviveBase : MonoBehaviour
{
    protected PushDataPvPSurvivalBehaviour mPushDataPvPSurvivalBehaviour;
    protected string roomId;
    protected int pingCycle = 10;

    public virtual void Awake()
    {
        mPushDataPvPSurvivalBehaviour = gameObject.AddComponent<PushDataPvPSurvivalBehaviour>();
		roomId = InitRoomId();
    }

    public IEnumerator GetInforInterval(float delay)
    {
        while (true)
        {
            PingInfo();
            yield return new WaitForSeconds(delay);
        }
    }

    public virtual void PingInfo()
    {
        PvPSurvivalUser data = SurvivalManager.GetSuvivalUserInfo();
        mPushDataPvPSurvivalBehaviour.Send( data ,roomId,OnPingSuccess,OnPingFaild);
    }

    public virtual string InitRoomId()
    {
        return string.Empty;
    }
    public virtual void OnPingSuccess(PushDataPvPSurvivalResponse res)
    {

    }

    public virtual void OnPingFaild(string errors)
    {

    }

    public void StartPing()
    {
        StartCoroutine(GetInforInterval(pingCycle));
    }

    public void ChangePingCycle(int delay)
    {
        pingCycle = delay;
        // Stops every coroutine on this component, not just the ping loop; the restarted loop
        // pings at once.
        StopAllCoroutines();
        StartPing();
    }

  
}
