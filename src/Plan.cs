/*
 * A behaviour that PlanController adds as a component and then starts with StartPlan.
 */
using UnityEngine;

public abstract class Plan : MonoBehaviour
{
    public abstract void StartPlan();
}
