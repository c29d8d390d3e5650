using UnityEngine;

public class PlanController : MonoBehaviour
{
    private Plan mCurrentPlan;

    /// <summary>
    /// Replaces the current plan with a new T and starts it; with keepCurrentPlan a running plan
    /// stays and T is not started.
    /// </summary>
    public void StartNewPlan<T>(bool keepCurrentPlan) where T : Plan
    {
        if (mCurrentPlan != null)
        {
            if (keepCurrentPlan)
            {
                return;
            }
            Destroy(mCurrentPlan);
        }
        mCurrentPlan = gameObject.AddComponent<T>();
        mCurrentPlan.StartPlan();
    }
}
