// Stand-in for the SDK's ad service: no ad network ("dummy"); keeps the banner's visibility.
using UnityEngine;

namespace hgutil
{
    public class AdManager : hginternal.AbstractManager<AdManager, hginternal.AdConnector, AdManager.Delegate>
    {
        public interface Delegate
        {
        }

        private bool mVisible;

        public string GetModuleType(string adName)
        {
            return "dummy";
        }

        public void RequestAd(string adName)
        {
        }

        public void SetAdVisibility(bool visible, string adName)
        {
            mVisible = visible;
        }

        public bool GetAdVisibility(string adName)
        {
            return mVisible;
        }

        public Vector2 GetAdDimension(string adName)
        {
            return new Vector2(Screen.width, 100);
        }

        public void StopRemoveAdButtonAnimation(bool stop, string adName)
        {
        }
    }
}
