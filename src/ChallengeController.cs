using System;
using UnityEngine;

public class ChallengeController : MonoBehaviour
{
    /// <summary>
    /// Each running challenge of the given type gains amount, up to its goal; a Checkmark shows at
    /// position when showCheckmark is set.
    /// </summary>
    public void OnChallengeProgress(Type type, int amount, bool showCheckmark, ItemEnum item, Vector3 position)
    {
        OnChallengeProgress(type, amount, showCheckmark, item);
        if (showCheckmark)
        {
            Checkmark.Show(position);
        }
    }

    public void OnChallengeProgress(Type type, int amount, bool showCheckmark, ItemEnum item)
    {
        Challenge[] challenges = FindObjectsOfType<Challenge>();
        for (int i = 0; i < challenges.Length; i++)
        {
            if (challenges[i].GetType() == type)
            {
                challenges[i].progress = Mathf.Min(challenges[i].progress + amount, challenges[i].goal);
            }
        }
    }

    public void OnChallengeProgress<T>(int amount) where T : Challenge
    {
        OnChallengeProgress(typeof(T), amount, false, ItemEnum.PlaceHolder);
    }
}
