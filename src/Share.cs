using System;
using UnityEngine;

/// <summary>
/// Shares the game: the text goes to the phone's share page.
/// </summary>
public class Share : Singleton<Share>
{
    public void ShareScreenshotWithText(string text)
    {
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?quote=" + Uri.EscapeDataString(text));
    }
}
