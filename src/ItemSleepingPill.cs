/*
 * Shop item for sheep that, once bought or granted free, sets the sheep's energy to a fixed value
 * and starts a sleep plan. ActivateItem ignores targets without a sheep input handler and sheep
 * already sleeping or waking up, and acts only when FlockSheep, PlanController and
 * SheepStateMachine are all on the target. A paid use goes through BuyItem with a callback that
 * applies the effect and reports one use.
 */
using UnityEngine;

/// <summary>
/// Sleeping Pill
/// </summary>
public class ItemSleepingPill : ShopItemSheep
{
    /// <summary>
    /// Assigned to energy, not added, so the default of -40 replaces whatever energy the sheep had.
    /// </summary>
    public float sleepValue = -40;

    override public void ActivateItem(InputHandler target, bool isForFree = false)
    {
        SheepInputHandler sheepInputHandler = target.GetComponent<SheepInputHandler>();

        if (sheepInputHandler != null)
        {
            FlockSheep fs = target.GetComponent<FlockSheep>();
            PlanController pc = target.GetComponent<PlanController>();
            SheepStateMachine ssm = target.GetComponent<SheepStateMachine>();
            if (ssm != null)
            {
                ISheepState curState = ssm.GetCurrentState();
                if (curState != null)
                {
                    if ((curState is StateSleeping) || (curState is StateWakeUp))
                    {
                        return;
                    }
                }
            }

            if (pc != null && fs != null && ssm != null)
            {
                if (isForFree)
                {
                    UseItem(fs, pc);
                }
                else
                {
                    BuyItem(
                        () =>
                        {
                            UseItem(fs, pc);
                            return 1;
                        },
                        null,
                        isForFree,
                        target.gameObject);
                }
            }
        }
    }

    void UseItem(FlockSheep fs, PlanController pc)
    {

        fs.energy.value = sleepValue;

        pc.StartNewPlan<PlanSleep>(false);
    }
}
