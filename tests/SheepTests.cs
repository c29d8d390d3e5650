/*
 * Exercises sheep items and scene props by calling them on the scene's sheep, then checking its
 * state machine, flock values, coins, challenge progress and spawned effect objects. Frames are
 * stepped wherever an animation or timer has to run out. Prices show as drops from 100 coins: 10
 * for the pill, 5 for the water bucket and 20 for the watering can.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SheepTests : SceneTest
{
    private InputHandler mSheep;
    private Dictionary<Resource, int> mCoins;

    /// <summary>
    /// Steps one frame before any lookup, so the scene's objects have had their first update. xUnit
    /// builds a new instance for each test, so this runs before every test.
    /// </summary>
    public SheepTests()
    {
        Frames(1);
        mSheep = UnityEngine.Object.FindObjectOfType<SheepInputHandler>();
        mCoins = GlobalGameObjects.ResourceManager.ResourceAmounts;
    }

    /// <summary>
    /// Returns null once the machine has nothing left to run, as the water test expects after the
    /// drinking animation.
    /// </summary>
    private ISheepState State()
    {
        return mSheep.GetComponent<SheepStateMachine>().GetCurrentState();
    }

    [Fact]
    public void SleepingPillPutsAnAwakeSheepToSleepOnly()
    {
        ItemSleepingPill pill = UnityEngine.Object.FindObjectOfType<ItemSleepingPill>();
        FlockSheep flock = mSheep.GetComponent<FlockSheep>();
        pill.ActivateItem(mSheep);
        // Energy drops to -40, the sheep sleeps, and 100 coins minus the 10 price leaves 90.
        Assert.Equal(-40f, flock.energy.value);
        Assert.IsType<StateSleeping>(State());
        Assert.Equal(90, mCoins[Resource.Coin]);

        // Asleep, then waking: nothing happens and nothing is paid (cooldown off so a purchase would pay).
        flock.energy.value = 50;
        pill.ResetCooldown();
        pill.ActivateItem(mSheep);
        ((StateSleeping)State()).WakeUpWhenReady(null);
        // This second try lands in the wake-up state. The state must not change, and the 50 energy
        // set above must stay.
        pill.ActivateItem(mSheep);
        Assert.IsType<StateWakeUp>(State());
        Assert.Equal(50f, flock.energy.value);

        // A SheepInputHandler with no FlockSheep beside it is not treated as a sheep. Coins stay
        // at 90, and uses stays at 1 from the first purchase.
        GameObject other = new GameObject("NotASheep");
        pill.ActivateItem(other.AddComponent<SheepInputHandler>());
        Assert.Equal(90, mCoins[Resource.Coin]);
        Assert.Equal(1, pill.uses);
    }

    [Fact]
    public void WaterBucketDrinksNowOrAfterWakingUp()
    {
        ItemWater water = UnityEngine.Object.FindObjectOfType<ItemWater>();
        FlockSheep flock = mSheep.GetComponent<FlockSheep>();
        SheepNeedHandler need = mSheep.GetComponent<SheepNeedHandler>();
        ChallengeSheepDrink drink = UnityEngine.Object.FindObjectOfType<ChallengeSheepDrink>();
        need.hasNeed = true;
        need.need = SheepNeedSolution.Solution.kWaterBucket;
        // One purchase pays 5 coins (95), adds 30 water, tags the animation wait with the bucket,
        // spawns the adult effect, advances the drink challenge, places a checkmark and clears the
        // need.
        water.ActivateItem(mSheep);
        Assert.Equal(95, mCoins[Resource.Coin]);
        Assert.Equal(30f, flock.water.value);
        StateWaitForEndOfAnimation state = Assert.IsType<StateWaitForEndOfAnimation>(State());
        Assert.Equal(ItemEnum.WaterBucket, state.sourceItem);
        Assert.True(mSheep.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("FullWaterBucket"));
        Assert.True(Effect("item_waterbucket_man"));
        Assert.Equal(1, drink.progress);
        Assert.Equal(mSheep.transform.position + Checkmark.OFFSET_SHEEP, UnityEngine.Object.FindObjectOfType<Checkmark>().transform.position);
        Assert.False(need.hasNeed);

        PlanController plans = mSheep.GetComponent<PlanController>();
        // A new sleep plan must not replace the running animation state. Twelve frames later the
        // animation is over and no state is left.
        plans.StartNewPlan<PlanSleep>(false);
        Assert.Same(state, State());
        Frames(12);
        Assert.Null(State());

        // A sleeping baby: paid at once, drinks once StateWakeUp's animation has ended.
        mSheep.GetComponent<BaseAnimationController>().isBaby = true;
        plans.StartNewPlan<PlanSleep>(false);
        water.ResetCooldown();
        water.ActivateItem(mSheep);
        Assert.Equal(90, mCoins[Resource.Coin]);
        Assert.IsType<StateWakeUp>(State());
        // After nine frames water is still the 30 from the first drink. Three frames later the
        // second 30 lands, giving 60.
        Frames(9);
        Assert.Equal(30f, flock.water.value);
        Frames(3);
        Assert.Equal(60f, flock.water.value);
        Assert.IsType<StateWaitForEndOfAnimation>(State());
        Assert.True(Effect("item_waterbucket_baby"));
        Assert.Equal(2, drink.progress);
    }

    /// <summary>
    /// Component names are their GameObject's name, so this finds spawned effect objects by name.
    /// </summary>
    private static bool Effect(string name)
    {
        return Array.Exists(UnityEngine.Object.FindObjectsOfType<Animator>(), a => a.name == name);
    }

    [Fact]
    public void WateringCanPoursFromThePoolOrFails()
    {
        ItemWateringCan can = UnityEngine.Object.FindObjectOfType<ItemWateringCan>();
        ChallengeSheepDrink drink = UnityEngine.Object.FindObjectOfType<ChallengeSheepDrink>();
        can.Unlock(false);
        WateringCan placed = null;
        int fails = 0;
        // The first callback runs on success and looks up the placed can. The second runs on
        // failure. 100 minus 20 gives 80 coins.
        can.ActivateItem(mSheep, () => placed = UnityEngine.Object.FindObjectOfType<WateringCan>(), () => fails++);
        Assert.Equal(mSheep.transform.position, placed.transform.position);
        Assert.Equal(Vector3.one, placed.transform.localScale);
        Assert.Equal(80, mCoins[Resource.Coin]);
        Assert.Equal(1, can.uses);
        Assert.Equal(2, drink.progress);
        // The can is still shown after 15 frames and hidden after 25. It is deactivated rather
        // than destroyed, and the reuse check below depends on that.
        Frames(15);
        Assert.True(placed.gameObject.activeSelf);
        Frames(10);
        Assert.False(placed.gameObject.activeSelf);

        // The pooled can comes back, scaled to the larger footprint side.
        mSheep.gameObject.AddComponent<PlaceableObjectData>().size = new Vector2(2, 3);
        can.ResetCooldown();
        can.ActivateItem(mSheep);
        Assert.Same(placed, UnityEngine.Object.FindObjectOfType<WateringCan>());
        Assert.Equal(Vector3.one * 3, placed.transform.localScale);
        Assert.Equal(2, can.uses);

        can.ResetCooldown();
        // 5 coins cannot pay 20, so a yes/no popup appears. Cancelling it runs only the failure
        // callback: fails becomes 1 and the +100 success path never runs.
        mCoins[Resource.Coin] = 5;
        can.ActivateItem(mSheep, () => fails += 100, () => fails++);
        ((PopupYesNo)PopupQueue.GetCurrentPopup()).Cancel();
        Assert.Equal(1, fails);

        // As a consumable, the can returns at once: no popup, neither callback runs, and uses
        // stays at 2.
        can.itemType = ShopItem.ShopItemType.kTypeConsumableItem;
        can.ActivateItem(mSheep, () => fails += 100, () => fails++);
        Assert.Null(PopupQueue.GetCurrentPopup());
        Assert.Equal(1, fails);
        Assert.Equal(2, can.uses);
    }

    [Fact]
    public void ConiferPicksVariationsAndAnimationAtStart()
    {
        ConiferRandomizer conifer = UnityEngine.Object.FindObjectOfType<ConiferRandomizer>();
        // The stage list is private, so it is read by reflection. A renamed field makes GetField
        // return null, and GetValue then throws.
        var stages = (List<ConiferRandomizer.Stage>)typeof(ConiferRandomizer).GetField("mStages", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(conifer);
        foreach (ConiferRandomizer.Stage stage in stages)
        {
            Assert.Contains(stage.renderer.sprite, stage.variations);
        }
        string played = conifer.GetComponent<RollTarget>().defaultAnimation;
        Assert.Contains(played, new[] { "Sway", "SwayWind" });
        Assert.True(conifer.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(played));
    }

    [Fact]
    public void AngledLineBuildsSteppedMeshBothWays()
    {
        AngledLine up = UnityEngine.Object.FindObjectOfType<AngledLine>();
        AngledLine down = AngledLine.Create(new Vector3(0, 1, 0), new Vector3(2, 0, 0), 2f);
        Assert.Null(down.GetComponent<MeshFilter>());
        Frames(1);
        foreach (AngledLine line in new[] { up, down })
        {
            Mesh mesh = line.GetComponent<MeshFilter>().mesh;
            // Eight vertices and 18 indices (six triangles) form the stepped strip. Both
            // directions give the same 2 by 1.01 bounds. Vertices 4 and 6 sit 0.005 either side of
            // x = 1.
            Assert.Equal(8, mesh.vertices.Length);
            Assert.Equal(18, mesh.triangles.Length);
            Assert.Equal(2f, mesh.bounds.size.x, 4);
            Assert.Equal(1.01f, mesh.bounds.size.y, 4);
            Assert.Equal(1.005f, mesh.vertices[4].x, 4);
            Assert.Equal(0.995f, mesh.vertices[6].x, 4);
            for (int i = 0; i < 18; i += 3)
            {
                // Clockwise seen from the camera, as Unity draws front faces.
                Vector3 a = mesh.vertices[mesh.triangles[i]];
                Vector3 b = mesh.vertices[mesh.triangles[i + 1]] - a;
                Vector3 c = mesh.vertices[mesh.triangles[i + 2]] - a;
                Assert.True(b.x * c.y - b.y * c.x < 0);
            }
            Material material = line.GetComponent<MeshRenderer>().material;
            Assert.Equal(Color.white, material.color);
            Assert.Equal("Custom/Unlit", material.shader.name);
            Assert.Equal(line.ZLayer, line.transform.position.z);
            Assert.Equal(5, line.gameObject.layer);
        }
        Assert.Equal(1f, up.transform.position.z);
    }
}
