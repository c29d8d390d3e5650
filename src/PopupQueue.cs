/*
 * Keeps popups in a first-in, first-out queue and shows one at a time. CreatePopup builds each
 * popup on an inactive object, enqueues it and calls ShowNext. ShowNext activates a popup only
 * when none is current. Popup.Close destroys its object and calls OnPopupClosed, which clears the
 * current popup and shows the next queued one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one popup at a time; the next queued popup opens when the current one closes.
/// </summary>
public static class PopupQueue
{
    public enum Visibility
    {
        kOpen,
        kHide
    }

    public class PopupParameters
    {
        public Visibility ResourceDisplayVisibility;
        public bool AddBackgroundPlane;
    }

    public class PopupYesNoParameters : PopupParameters
    {
        public string Title;
        public Action CallbackConfirm;
        public Action CallbackCancel;
    }

    public class PopupYesNoPriceTextParameters : PopupYesNoParameters
    {
        public string Text;
        public ShopItem.CurrencyPrices[] Prices;
    }

    public class PopupGemsParameters : PopupParameters
    {
        public Action CallbackSuccess;
        public Action CallbackCancel;
    }

    private static Queue<Popup> mQueue = new Queue<Popup>();
    private static Popup mCurrentPopup;

    public static T CreatePopup<T>(PopupParameters parameters) where T : Popup
    {
        GameObject popupObject = new GameObject(typeof(T).Name);
        // The object starts inactive so the popup stays hidden, and its Awake does not run, until
        // ShowNext activates it.
        popupObject.SetActive(false);
        T popup = popupObject.AddComponent<T>();
        popup.Parameters = parameters;
        mQueue.Enqueue(popup);
        ShowNext();
        // The returned popup may still be waiting in the queue.
        return popup;
    }

    public static Popup GetCurrentPopup()
    {
        return mCurrentPopup;
    }

    public static void OnPopupClosed()
    {
        mCurrentPopup = null;
        ShowNext();
    }

    private static void ShowNext()
    {
        // Popups destroyed while waiting (a cleared scene) compare as null and are skipped.
        while (mCurrentPopup == null && mQueue.Count > 0)
        {
            // Example: A is showing and B and C are queued. Closing A dequeues B; if B was
            // destroyed, it compares as null, so the loop moves on to C.
            mCurrentPopup = mQueue.Dequeue();
            if (mCurrentPopup != null)
            {
                mCurrentPopup.gameObject.SetActive(true);
            }
        }
    }
}
