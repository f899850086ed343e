/*
 * Provides home-screen button handlers; only StartGame acts, loading the ChoseLevel scene through
 * WaitScene, while the others are empty.
 */
using UnityEngine;

public class ButtonHomeController : MonoBehaviour
{

    #region Button controller

    public void StartGame ()
    {
        Singleton<WaitScene>.Instance.LoadScene ("ChoseLevel");
    }

    public void Setting ()
    {
      
    }

    public void LeaderBoard ()
    {
   
    }

    public void InviteFB ()
    {
    
    }

    #endregion
}
