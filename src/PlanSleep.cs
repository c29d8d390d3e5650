/// <summary>
/// Switches the sheep's state machine to a StateSleeping component added on the spot.
/// </summary>
public class PlanSleep : Plan
{
    public override void StartPlan()
    {
        GetComponent<SheepStateMachine>().ChangeState(gameObject.AddComponent<StateSleeping>());
    }
}
