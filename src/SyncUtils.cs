using System;
using UnityEngine;

public static class SyncUtils
{
    /// <summary>
    /// This install's device id: made once and kept in the saved values.
    /// </summary>
    public static string GetDeviceId()
    {
        string id = PlayerPrefs.GetString("DeviceId");
        if (string.IsNullOrEmpty(id))
        {
            id = Guid.NewGuid().ToString("N");
            PlayerPrefs.SetString("DeviceId", id);
        }
        return id;
    }
}
