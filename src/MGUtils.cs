using UnityEngine;

public static class MGUtils
{
    public static bool isOnEditor
    {
        get { return Application.isEditor; }
    }
}
