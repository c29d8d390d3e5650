/*
 * Builds the whole scene in code before the loop runs: managers, a sheep, shop items under a
 * holder, a conifer and an angled line. Each object is created inactive, gets its components, has
 * its serialized fields filled by a setup delegate (private ones through SetField), and only then
 * is activated. Because activation comes last, components that run on activation find their fields
 * already set. Order matters where objects refer to each other: the watering can prefab exists
 * before ObjectPool receives it. The title material is one shared object, used by PopupProvider,
 * the BitmapManager font and the popup fonts, so BitmapManager.GetFont can match them by
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DarkTonic.MasterAudio;
using UnityEngine;

/// <summary>
/// Builds the game's scene in code, as the engine would load it: each object is made inactive,
/// gets its components and serialized fields, and is then activated. Art is blank placeholders.
/// </summary>
public static class SceneBuilder
{
    public static void Build()
    {
        Add<Camera>("UICamera", camera => camera.orthographicSize = 5);
        Add<MasterAudio>("MasterAudio", audio =>
        {
            audio.groupBuses.Add(new GroupBus { busName = "Music", volume = 0.8f });
            audio.groupBuses.Add(new GroupBus { busName = "Sound", volume = 1.0f });
        });
        Add<Config>("Config");
        Add<StateHandler>("StateHandler");
        Add<SaveGameManager>("SaveGameManager");
        Add<InAppPurchaseManager>("InAppPurchaseManager");
        Add<ShopHud>("ShopHud");
        Add<LeaderboardManager>("LeaderboardManager");
        Add<ChallengeController>("ChallengeController");
        Add<ChallengeSheepDrink>("ChallengeSheepDrink", challenge => challenge.goal = 10);
        Add<ChallengeDiscount>("ChallengeDiscount", challenge => challenge.goal = 3);
        Add<ResourceManager>("ResourceManager", resources =>
        {
            // The starting balance is 100 coins and 10 gems. AddResource adds these to the zeroes
            // that ResourceManager's dictionary starts with.
            resources.AddResource(Resource.Coin, 100);
            resources.AddResource(Resource.Gem, 10);
        });
        Add<EnvironmentsManager>("EnvironmentsManager");

        Material titleMaterial = new Material(Shader.Find("Custom/Unlit"));
        CCFont titleFont = new CCFont { material = titleMaterial, lineHeight = 1.0f, defaultAdvance = 0.5f };
        Add<PopupProvider>("PopupProvider", provider => provider.materialChallengeTitle = titleMaterial);
        Add<BitmapManager>("BitmapManager", bitmaps => bitmaps.fonts.Add(titleFont));
        Add<PopupConfiguration>("PopupConfiguration", popups =>
        {
            foreach (string icon in new[] { "iconSettingsGear", "notificationsIcon", "cloudStorageIcon", "infoIcon", "statisticsIcon" })
            {
                SetField(popups, icon, PlaceholderSprite());
            }
            foreach (string font in new[] { "numberFontBig", "numberFontSmall", "pageCounterFont", "statisticsNumberFontLight", "statisticsNumberFontDark" })
            {
                SetField(popups, font, new CCFont { name = font, material = titleMaterial, lineHeight = 1.0f, defaultAdvance = 0.5f });
            }
        });

        // The watering can stays inactive because it is the prefab that ObjectPool.GetObject
        // clones. Its slot in prefabs is index 0, the value of kConsumableWateringCan.
        GameObject wateringCan = Inactive("WateringCan");
        wateringCan.AddComponent<WateringCan>();
        wateringCan.AddComponent<Animator>();
        Add<ObjectPool>("ObjectPool", pool => pool.prefabs = new[] { wateringCan });

        // The sheep needs several components, so it is built by hand rather than through Add. It
        // is activated once, after the last component is added.
        GameObject sheep = Inactive("Sheep");
        sheep.transform.position = new Vector3(1, -2, 0);
        sheep.AddComponent<SheepInputHandler>();
        sheep.AddComponent<FlockSheep>();
        sheep.AddComponent<PlanController>();
        sheep.AddComponent<SheepStateMachine>();
        sheep.AddComponent<Animator>();
        sheep.AddComponent<BaseAnimationController>();
        sheep.AddComponent<ItemEffectController>();
        sheep.AddComponent<SheepNeedHandler>();
        sheep.SetActive(true);

        // Each item becomes a child of the holder. AddItem keeps each item inactive until its
        // fields are set.
        GameObject holder = Add<ShopItemHolder>("ShopItemHolder").gameObject;
        // A coin amount of 0 adds no price entry, and the null setup is skipped, so PlaceHolder
        // only gets its name, texts and icon.
        AddItem<PlaceHolder>(holder, ItemEnum.PlaceHolder, ShopItem.ShopItemCategory.kNone, 0, null);
        AddItem<ItemSleepingPill>(holder, ItemEnum.SleepingPill, ShopItem.ShopItemCategory.kSheepItem, 10, item => item.cooldownDuration = 30);
        AddItem<ItemWater>(holder, ItemEnum.WaterBucket, ShopItem.ShopItemCategory.kSheepItem, 5, item =>
        {
            item.waterValue = 30;
            item.cooldownDuration = 10;
            item.maxCharges = 2;
            item.chargeReloadDuration = 60;
            // Among the items built here, only this one sets allowDiscount, which makes it a
            // candidate for DiscountManager.Start.
            item.allowDiscount = true;
        });
        AddItem<ItemWateringCan>(holder, ItemEnum.WateringCan, ShopItem.ShopItemCategory.kPlant, 20, item =>
        {
            item.itemType = ShopItem.ShopItemType.kTypePlaceableItem;
            item.poolType = ObjectPool.ObjectType.kConsumableWateringCan;
            // The challenge is named by a TextAsset whose name is the class name
            // ChallengeSheepDrink.
            item.challengeTypes = new[] { new TextAsset(string.Empty) { name = "ChallengeSheepDrink" } };
        });
        Add<DiscountManager>("DiscountManager");

        // The conifer gets two stages. Each stage is a child object with its own SpriteRenderer
        // and two placeholder variations. mStages and mAnimations are private, so they are set
        // through SetField while the conifer is still inactive.
        GameObject conifer = Inactive("Conifer");
        List<ConiferRandomizer.Stage> stages = new List<ConiferRandomizer.Stage>();
        for (int i = 0; i < 2; ++i)
        {
            GameObject stage = new GameObject("Stage" + i);
            stage.transform.parent = conifer.transform;
            stages.Add(new ConiferRandomizer.Stage
            {
                renderer = stage.AddComponent<SpriteRenderer>(),
                variations = new List<Sprite> { PlaceholderSprite(), PlaceholderSprite() }
            });
        }
        ConiferRandomizer randomizer = conifer.AddComponent<ConiferRandomizer>();
        SetField(randomizer, "mStages", stages);
        SetField(randomizer, "mAnimations", new List<string> { "Sway", "SwayWind" });
        conifer.AddComponent<Animator>();
        conifer.AddComponent<RollTarget>();
        conifer.SetActive(true);

        AngledLine.Create(new Vector3(0, 0, 0), new Vector3(2, 1, 0), 1.0f);
    }

    public static Sprite PlaceholderSprite()
    {
        // The texture is 64x64 and the rect covers all of it. The pivot is at the centre and there
        // are 64 pixels per unit, so every placeholder sprite is 1x1 world units.
        return Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f), 64);
    }

    /// <summary>
    /// Sets a serialized field, private ones too, as the engine does when it loads a scene.
    /// </summary>
    public static void SetField(object target, string field, object value)
    {
        // Only fields declared on the runtime type itself or public inherited ones are found;
        // private fields of a base class are not. An unknown name makes GetField return null, and
        // calling SetValue on that null throws a NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    private static GameObject Inactive(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>
    /// The component is added while its object is inactive, setup runs if one is given, and the
    /// object is activated last. The component is returned so callers can reach its gameObject.
    /// </summary>
    private static T Add<T>(string name, Action<T> setup = null) where T : Component
    {
        GameObject gameObject = Inactive(name);
        T component = gameObject.AddComponent<T>();
        if (setup != null)
        {
            setup(component);
        }
        gameObject.SetActive(true);
        return component;
    }

    /// <summary>
    /// The object is named after the identifier. For example, WaterBucket gives the displayName
    /// T_ITEM_WATERBUCKET and the description T_ITEM_WATERBUCKET_DESC.
    /// </summary>
    private static void AddItem<T>(GameObject holder, ItemEnum identifier, ShopItem.ShopItemCategory category, int coins, Action<T> setup) where T : ShopItem
    {
        GameObject gameObject = Inactive(identifier.ToString());
        gameObject.transform.parent = holder.transform;
        T item = gameObject.AddComponent<T>();
        item.category = category;
        item.displayName = "T_ITEM_" + gameObject.name.ToUpper();
        item.description = item.displayName + "_DESC";
        item.icon = PlaceholderSprite();
        // Only a positive coin amount gets an entry in itemPrice.
        if (coins > 0)
        {
            item.itemPrice.Add(new ShopItem.CurrencyPrices(Resource.Coin, coins));
        }
        if (setup != null)
        {
            setup(item);
        }
        gameObject.SetActive(true);
    }
}
