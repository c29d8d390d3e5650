// Stand-in for the game services: keeps the submitted scores and event counts.
using System.Collections.Generic;
using UnityEngine;

namespace hgutil
{
    public static class GameServices
    {
        public static Dictionary<string, long> Scores = new Dictionary<string, long>();
        public static Dictionary<string, int> EventCounts = new Dictionary<string, int>();

        public static void SubmitScore(string leaderboard, long score)
        {
            Scores[leaderboard] = score;
            Debug.Log("GameServices: score " + leaderboard + " " + score);
        }

        public static void IncrementEvent(string eventId, int amount)
        {
            int count;
            EventCounts.TryGetValue(eventId, out count);
            EventCounts[eventId] = count + amount;
            Debug.Log("GameServices: event " + eventId + " +" + amount);
        }
    }
}
