/*
 * Shop item that gives a sheep water, waking it first if needed. ActivateItem routes the effect
 * through HandleSleepingSheep, either at once when free or inside BuyItem's success callback.
 * UseItem then raises the water need and forces a non-abortable state that waits for the bucket
 * animation. It also plays a baby or adult effect, counts drink challenge progress and tells the
 * need handler the water bucket solved a need.
 */
using UnityEngine;

public class ItemWater : ShopItemSheep
{
    public float waterValue = 0f;

    override public void ActivateItem(InputHandler target, bool isForFree = false)
    {

        SheepInputHandler sheepInputHandler = target.GetComponent<SheepInputHandler>();
        if (sheepInputHandler != null)
        {
            if (isForFree)
            {
                // The free path skips BuyItem, so no use is counted, nothing is paid and no
                // cooldown starts.
                HandleSleepingSheep(target, UseItem);
            }
            else
            {
                BuyItem(
                    () =>
                    {
                        HandleSleepingSheep(target, UseItem);
                        // Returns 1 right away even when the sheep is still asleep and the water
                        // is applied later, on wake-up.
                        return 1;
                    },
                    null,
                    isForFree,
                    target.gameObject);
            }
        }
    }

    void UseItem(InputHandler target)
    {
        FlockSheep fs = target.GetComponent<FlockSheep>();

        fs.water.value += waterValue;
        StateWaitForEndOfAnimation state = target.gameObject.AddComponent<StateWaitForEndOfAnimation>();
        state.sourceItem = itemIdentifier;
        state.animationToEnd = Animations.FullWaterBucket;
        state.abortableByOtherState = false;
        SheepStateMachine sheepStateMachine = target.GetComponent<SheepStateMachine>();
        sheepStateMachine.ForceState(state);

        ItemEffectController effectController = target.GetComponent<ItemEffectController>();

        if (target.GetComponent<BaseAnimationController>().isBaby)
        {
            effectController.PlayItemEffect("item_waterbucket_baby", new Vector3(0, 0, 0.05f));
        }
        else
        {
            effectController.PlayItemEffect("item_waterbucket_man", new Vector3(0, 0, 0.05f));
        }

        GlobalGameObjects.ChallengeController.OnChallengeProgress(typeof(ChallengeSheepDrink), 1, true, ItemEnum.PlaceHolder, target.transform.position + Checkmark.OFFSET_SHEEP);

        SheepNeedHandler sheepNeedHandler = target.GetComponent<SheepNeedHandler>();
        if (sheepNeedHandler != null)
        {
            sheepNeedHandler.OnNeedSolved(SheepNeedSolution.Solution.kWaterBucket);
        }
    }
}
