// Stand-in for the store's billing: every purchase answers unpaid unless a test calls SetPays(true).
using System;

namespace hgutil
{
    public static class Store
    {
        private static bool mPays;

        public static void SetPays(bool pays)
        {
            mPays = pays;
        }

        public static void Purchase(string productId, Action<bool> onResult)
        {
            onResult(mPays);
        }
    }
}
