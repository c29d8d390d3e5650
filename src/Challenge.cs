/*
 * The base class for challenges, which count progress toward goal. ChallengeController caps
 * progress at goal.
 */
using UnityEngine;

public class Challenge : MonoBehaviour
{
    public int goal;
    public int progress;
}
