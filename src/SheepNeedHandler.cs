/*
 * Tracks one pending need, which only a matching solution clears; any other solution is ignored.
 */
using UnityEngine;

public class SheepNeedHandler : MonoBehaviour
{
    public bool hasNeed;
    public SheepNeedSolution.Solution need;

    public void OnNeedSolved(SheepNeedSolution.Solution solution)
    {
        if (hasNeed && need == solution)
        {
            hasNeed = false;
        }
    }
}
