using System.Collections.Generic;
using UnityEngine;

namespace TordeFen
{
    /// <summary>
    /// Keeps the popups that are open, the last opened on top.
    /// </summary>
    public class PopupManager : Singleton<PopupManager>
    {
        public Stack<MonoBehaviour> popupStacks = new Stack<MonoBehaviour>();
    }
}
