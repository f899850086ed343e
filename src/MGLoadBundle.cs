using System;

/// <summary>
/// The downloadable content bundles. This build ships all content in Resources, so no bundle is
/// left to download.
/// </summary>
public static class MGLoadBundle
{
    /// <summary>
    /// True when a download had to start; onDone then tells whether it succeeded.
    /// </summary>
    public static bool DownloadAll(Action<bool> onDone)
    {
        return false;
    }
}
