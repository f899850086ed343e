using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TordeFen
{
    /// <summary>
    /// A popup that one instance serves: Show opens it on top of the popup stack, Hide closes it
    /// and then runs the callbacks given.
    /// </summary>
    public class SingletonPopup<T> : SingletonGame<T> where T : MonoBehaviour
    {
        Action onHidden;

        public virtual void Show(Action onShown = null, bool onStack = true, Action onHidden = null)
        {
            this.onHidden = onHidden;
            gameObject.SetActive(true);
            if (onStack && !PopupManager.Instance.popupStacks.Contains(this))
            {
                PopupManager.Instance.popupStacks.Push(this);
            }
            if (onShown != null) onShown();
        }

        public virtual void Hide(Action onHide = null)
        {
            Stack<MonoBehaviour> stack = PopupManager.Instance.popupStacks;
            if (stack.Contains(this))
            {
                PopupManager.Instance.popupStacks = new Stack<MonoBehaviour>(stack.Where(p => p != this).Reverse());
            }
            gameObject.SetActive(false);
            Action hidden = onHidden;
            onHidden = null;
            if (onHide != null) onHide();
            if (hidden != null) hidden();
        }
    }
}
