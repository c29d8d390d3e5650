using UnityEngine;

public class LeaderboardManager : MonoBehaviour
{
    public const string LEADERBOARD_ITEMS_USED = "leaderboard_items_used";

    /// <summary>
    /// Submits how often the shop items were used in total.
    /// </summary>
    public void UpdateLeaderboard()
    {
        long usedItems = 0;
        ShopItem[] items = FindObjectsOfType<ShopItem>();
        for (int i = 0; i < items.Length; ++i)
        {
            usedItems += items[i].uses;
        }

        hgutil.GameServices.SubmitScore(LEADERBOARD_ITEMS_USED, usedItems);
    }
}
