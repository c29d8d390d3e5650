/*
 * Base for every shop item: it holds prices, lock state, usage counts, charges and cooldown, and
 * runs the purchase flow that subclasses call from ActivateItem. BuyItem picks a free,
 * cooldown-skip or normal path. The paid paths check resources or gems through popups, then
 * UseItem runs the subclass callback, charges resources, restarts the cooldown and reports
 * analytics, quests and challenges. Charges and cooldown advance in coroutines started by property
 * setters, so restoring saved values resumes them. Unlocking is driven by Requirement objects
 * looked up from the item enum that the GameObject name is parsed into.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using hgutil;
using UnityEngine;

/// <summary>
/// Returns how many units the item affected; UseItem treats a result above zero as success and
/// passes it on as challenge progress.
/// </summary>
public delegate int ShopItemSuccess();

public abstract class ShopItem : MonoBehaviour, IComparable, IIconSupplier, ISavegameSerializeable
{
    [Serializable]
    public class CurrencyPrices
    {
        public Resource resource;
        public int amount;

        public CurrencyPrices(Resource _resource, int _amount)
        {
            resource = _resource;
            amount = _amount;
        }
        /// <summary>
        /// Copy constructor; copies the resource and the amount field by field.
        /// </summary>
        public CurrencyPrices(CurrencyPrices cp)
        {
            resource = cp.resource;
            amount = cp.amount;
        }
    }

    public string displayName = "item";
    public string description = "Item Description";
    public Sprite icon;
    public bool hasOverlay;
    public Sprite overlayImage;
    public Color overlayColor = Color.white;
    public Color backgroundColor = Color.red;

    public enum ShopItemCategory
    {
        kSheepItem,
        kSheepHat,
        kSheepColor,
        kPlant,
        kBuilding,
        kBackground,
        /// <summary>
        /// Members after explicit values continue counting from them, so kFarm is 10 and kWinter is
        /// 13; UseItem drops each name's first character when it builds analytics event names.
        /// </summary>
        kTree = 7,
        kDecoObjects = 9,
        kFarm,
        kPirate,
        kWildWest,
        kWinter,
        kNone = 1000001,
        kCheat = 1000000
    }

    public enum ShopItemType
    {
        kUndefined,
        kTypePlaceableItem,
        kTypeConsumableItem,
    }
    public delegate void ItemUsed();

    public delegate void ChargesAdded();

    public delegate void PriceChanged();

    public delegate void ItemUnlocked();

    public ChargesAdded OnChargesAdded;
    /// <summary>
    /// Raised only from UseItem after a paid or charge-covered use, not on BuyItem's free path.
    /// </summary>
    public ItemUsed OnItemUsed;
    public ItemUnlocked OnItemUnlocked;
    public PriceChanged OnPriceChanged;


    /// <summary>
    /// Counts purchases; BuyItem's free path increments it even when the callback reports zero
    /// units.
    /// </summary>
    [SaveGameValue]
    public int uses
    {
        get
        {
            return _uses;
        }
        set
        {
            _uses = value;
        }
    }

    /// <summary>
    /// Lowering charges below maxCharges starts the reload coroutine unless one is already running,
    /// so a saved value or a spent charge resumes reloading.
    /// </summary>
    [SaveGameValue]
    public int charges
    {
        get
        {
            return _charges;
        }
        set
        {
            _charges = value;
            if (Application.isPlaying && _charges < maxCharges && !mChargesAreReloading)
            {
                StartCoroutine(ReloadCharges());
            }
        }
    }

    [SaveGameValue]
    public float chargeReloadProgress
    {
        get
        {
            return mChargeReloadProgress;
        }
        set
        {
            mChargeReloadProgress = value;
        }
    }

    /// <summary>
    /// Setting a value below 1 while no cooldown runs resumes the cooldown from that fraction, as
    /// RestoreFromSavegame does.
    /// </summary>
    [SaveGameValue]
    public float cooldownProgress
    {
        get
        {
            return mCooldownProgress;
        }
        set
        {
            mCooldownProgress = value;
            if (!mIsInCooldown && value < 1f)
            {
                mCooldownCoroutine = StartCoroutine(StartCooldown(value));
            }
        }
    }

    /// <summary>
    /// Maps straight to the GameObject name, which InitRequirements also parses into
    /// itemIdentifier.
    /// </summary>
    [SaveGameValue]
    public string identifier
    {
        get { return this.name; }
        set { this.name = value; }
    }

    [SaveGameValue]
    public bool isLocked
    {
        get
        {
            return _isLocked;
        }
        set
        {
            _isLocked = value;
        }
    }

    [SaveGameValue]
    public bool isLoadedFromSavegame
    {
        get
        {
            return _isLoadedFromSavegame;
        }
        set
        {
            _isLoadedFromSavegame = true;
        }

    }

    [SaveGameValue]
    public bool hasUnseenUnlock
    {
        get
        {
            return _hasUnseenUnlock;
        }

        set
        {
            _hasUnseenUnlock = value;
        }
    }


    public ShopItemCategory category = ShopItemCategory.kNone;
    public ShopItemType itemType;

    [EnumHierarchy]
    public ObjectPool.ObjectType poolType;
    public int poolVariation;

    public TextAsset[] challengeTypes;
    public List<CurrencyPrices> itemPrice = new List<CurrencyPrices> { };

    public Environments[] lockedInEnvironments;

    /// <summary>
    /// Zero means the item never reloads charges, since the reload runs only while charges are
    /// below this.
    /// </summary>
    public int maxCharges = 0;
    public bool allowDiscount = false;

    private int _uses = 0;
    [SerializeField]
    private int _charges = 0;
    public float cooldownDuration = 1f;
    /// <summary>
    /// Seconds per reloaded charge; cooldownDuration is also in seconds, while cooldown progress is
    /// a 0 to 1 fraction.
    /// </summary>
    public float chargeReloadDuration = 0f;

    private float mChargeReloadProgress = 0;
    /// <summary>
    /// A value of 1 means no cooldown; StartCooldown counts up from a lower value to 1.
    /// </summary>
    private float mCooldownProgress = 1f;
    private bool mChargesAreReloading = false;
    private bool mIsInCooldown = false;
    private Coroutine mCooldownCoroutine;
    private bool _isLocked = true;
    [HideInInspector]
    public Requirement[] Requirements;
    public int sortingOrder = 0;

    private bool _hasUnseenUnlock = false;
    private bool _isLoadedFromSavegame = false;
    public ItemEnum itemIdentifier { get; private set; }
    private bool mRequirementsAreInitialized = false;
    /// <summary>
    /// Runs once. Unity appends (Clone) to the names of instantiated objects, so it is stripped
    /// before Enum.Parse, which throws when the name matches no ItemEnum member.
    /// </summary>
    private void InitRequirements()
    {
        if (!mRequirementsAreInitialized)
        {
            mRequirementsAreInitialized = true;
            string name = this.name.Replace("(Clone)", string.Empty);
            itemIdentifier = (ItemEnum)ItemEnum.Parse(typeof(ItemEnum), name);
            Requirements = Requirement.GetRequirements(itemIdentifier);
        }
    }

    /// <summary>
    /// Starts reloading for a serialized charge count below the maximum, since the setter is not
    /// run for serialized values.
    /// </summary>
    void Awake()
    {
        InitRequirements();
        if (Application.isPlaying && _charges < maxCharges && !mChargesAreReloading)
        {
            StartCoroutine(ReloadCharges());
        }
        // A fresh item that unlocks here gets no unseen-unlock marker, so items unlocked from the
        // start are not flagged as new.
        if (!isLoadedFromSavegame && CheckUnlock())
        {
            hasUnseenUnlock = false;
        }
    }

    public string GetLocalizedDisplayName()
    {
        return Language.Get(displayName);
    }

    public string GetLocalizedDescription()
    {
        // Environment locks override the item's own description.
        if (IsLockedByEnvironment())
        {
            return Language.Get("T_CHALLENGE_DESC_ENVIRONMENT"); 
        }
        return Language.Get(description);
    }


    /// <summary>
    /// Every listed price must be affordable; an empty price list, or the free-items config switch,
    /// yields true.
    /// </summary>
    public bool HasEnoughResources()
    {
        ResourceManager rm = GlobalGameObjects.ResourceManager;
        bool result = true;

        for (int i = 0; i < itemPrice.Count; i++)
        {
            result &= rm.HasResource(itemPrice[i].resource, itemPrice[i].amount);
        }

        return result || Config.ShopItemsForFree;
    }

    public void UpdateChallenges(int amount, GameObject target)
    {
        // Each TextAsset's name is taken as a challenge type name; null entries and names that
        // Type.GetType cannot resolve are skipped.
        for (int i = 0; i < challengeTypes.Length; ++i)
        {
            if (challengeTypes[i] != null)
            {
                Type challengeType = Type.GetType(challengeTypes[i].name);
                if (challengeType != null)
                {
                    if (target != null)
                    {
                        // With a target, the progress is shown one unit above it.
                        GlobalGameObjects.ChallengeController.OnChallengeProgress(challengeType, amount, true, itemIdentifier, target.transform.position + Vector3.up);
                    }
                    else
                    {
                        GlobalGameObjects.ChallengeController.OnChallengeProgress(challengeType, amount, true, itemIdentifier);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Payment happens only after the subclass callback reports at least one unit, so a failed
    /// effect costs nothing and starts no cooldown.
    /// </summary>
    private void UseItem(ShopItemSuccess successCallback, GameObject target, bool isForFree)
    {
        int numUsed = successCallback();
        if (numUsed > 0)
        {
            uses = uses + 1;

            int amountPayed = 0;
            // Nothing is charged here; the listed amounts are summed only to report the value in
            // analytics.
            if (isForFree)
            {
				for (int i = 0; i < itemPrice.Count; i++) {
                	amountPayed += itemPrice[i].amount;
				}
            }
            else
            {
                amountPayed = PayForItem();
            }
           


            if (OnItemUsed != null)
            {
                OnItemUsed();
            }

            string shopCategory = category.ToString();
            // For example, kSheepHat becomes SHEEPHAT.
            shopCategory = shopCategory.Substring(1).ToUpper();
            DiscountManager dm = GlobalGameObjects.DiscountManager;
            // Buying the currently discounted item counts toward the discount challenge.
            if (dm != null && dm.currentDiscountItem == this)
            {
                GlobalGameObjects.ChallengeController.OnChallengeProgress<ChallengeDiscount>(1);
            }

            if (
                category == ShopItemCategory.kDecoObjects 
                || ShopItemCategoryRelations.GetParentCategoryFor(category) == ShopItemCategory.kDecoObjects
                )
            {
                SocialQuestManager.CallEvent(new SocialQuestManager.PurchaseADecoItemEvent());
            }
 
            // Hat and color purchases need a target with a SheepNeedHandler.
            if (category == ShopItemCategory.kSheepHat)
            {
                target.GetComponent<SheepNeedHandler>().OnNeedSolved(SheepNeedSolution.Solution.kHat);
            }
            if (category == ShopItemCategory.kSheepColor)
            {
                target.GetComponent<SheepNeedHandler>().OnNeedSolved(SheepNeedSolution.Solution.kColor);
            }

            GoogleAnalyticsHandler.LogEvent("PURCHASED_CATEGORY_" + shopCategory, identifier, amountPayed);
            GoogleAnalyticsHandler.LogEvent("ITEM_PURCHASED", identifier, amountPayed);

            // Every successful use restarts the cooldown from zero, in place of a running one.
            if (mIsInCooldown)
            {
                StopCoroutine(mCooldownCoroutine);
            }
            mCooldownCoroutine = StartCoroutine(StartCooldown(0));
            SocialQuestManager.CallEvent(new SocialQuestManager.PurchaseAItemEvent());

            UpdateChallenges(numUsed, target);

            
        }


    }

    public void BuyItem(ShopItemSuccess successCallback, Action failCallback, bool isForFree, GameObject target = null)
    {
        // Locked items return silently, calling neither callback.
        if (IsLocked())
        {
            return;
        }

        Action payLater = delegate
        {
            if (failCallback != null)
            {
                failCallback();
            }
        };

        // Free use skips payment, cooldown, OnItemUsed and analytics, and counts a use even when
        // the callback returns 0.
        if (isForFree || Config.ShopItemsForFree)
        {
            int used = successCallback();
            UpdateChallenges(used, target);
            uses = uses + 1;
        }
        else if (IsInCooldown())
        {
            // During cooldown the player confirms a gem cost. A stored charge then skips the
            // payment; otherwise UseItem pays the price plus the cooldown gems through PayForItem.
            CreateSkipCooldownPopup(delegate
            {
                if (HasCharges())
                {
                    charges--;
                    UseItem(successCallback, target, true);
                }
                else
                {
                    UseItem(successCallback, target, false);
                }
            }, payLater, GetGemCostsForCooldown());
        }
        else
        {
            // Outside cooldown, resources are checked, with a pay-with-gems popup for shortfalls,
            // before UseItem pays.
            CheckResources(delegate
            {
                UseItem(successCallback, target, false);
            }, payLater);
        }
    }

    /// <summary>
    /// Each price is paid from stock as far as it goes, and the rest is added unchanged to the gem
    /// total; with 10 of a resource due and 6 held, 6 are spent and 4 are added to the gems.
    /// Returns the full listed price total, not what was spent.
    /// </summary>
    protected virtual int PayForItem()
    {
        ResourceManager rm = GlobalGameObjects.ResourceManager;
        int fullGemsToSpend = 0;
        int amountPayed = 0;

        for (int i = 0; i < itemPrice.Count; i++)
        {
            amountPayed += itemPrice[i].amount;
            int amountPayedHere = Mathf.Min(itemPrice[i].amount, rm.ResourceAmounts[itemPrice[i].resource]);
            if (amountPayedHere > 0)
            {
                rm.UseResource(itemPrice[i].resource, amountPayedHere , true);
                GoogleAnalyticsHandler.LogEvent("SPENT_RESOURCE_" + itemPrice[i].resource.ToString().ToUpper(), identifier, amountPayedHere);
            }
            fullGemsToSpend += itemPrice[i].amount - amountPayedHere;
        }

        // Any cooldown still running at payment time is also paid in gems, in the same single gem
        // charge.
        int gemCosts = GetGemCostsForCooldown();
        if (gemCosts > 0)
        {
            fullGemsToSpend += GetGemCostsForCooldown();
            GoogleAnalyticsHandler.LogEvent("SPENT_RESOURCE_" + Resource.Gem.ToString().ToUpper(), "skip cooldown", gemCosts);
        }
        if (fullGemsToSpend > 0)
        {
            rm.UseResource(Resource.Gem, fullGemsToSpend, true);
            GoogleAnalyticsHandler.LogEvent("SPENT_RESOURCE_" + Resource.Gem.ToString().ToUpper(), identifier, fullGemsToSpend);
        }

        return amountPayed;
    }

    /// <summary>
    /// Rounds up: with 90 seconds left the cost is 1.5 times the per-minute rate, rounded up, and a
    /// finished cooldown costs 0.
    /// </summary>
    protected int GetGemCostsForCooldown()
    {
        return Mathf.CeilToInt(ResourceManager.GEMS_TO_SKIP_COOLDOWN_PER_MINUTE * GetRemainingCooldownTime() / 60.0f);
    }

    public bool HasCharges()
    {
        return charges > 0;
    }
    public void AddCharges(int amount)
    {
        // Goes through the charges setter, which may start reloading while still below maxCharges.
        charges = charges + amount;

        if (OnChargesAdded != null)
        {
            OnChargesAdded();
        }
    }

    public int GetAmountOfCharges()
    {
        return charges;
    }

    public float GetCooldownProgress()
    {
        return mCooldownProgress;
    }

    public float GetRemainingCooldownTime()
    {
        // For example, progress 0.25 with a 120-second duration leaves 90 seconds.
        return (1f - mCooldownProgress) * cooldownDuration;
    }

    public bool IsInCooldown()
    {
        return mIsInCooldown;
    }

    public void ResetCooldown()
    {
        // Only a running cooldown is stopped; otherwise progress is already 1.
        if (mIsInCooldown)
        {
            StopCoroutine(mCooldownCoroutine);
            mIsInCooldown = false;
            mCooldownProgress = 1f;
        }
    }

    public bool IsLocked()
    {
        return isLocked;
    }

    /// <summary>
    /// Progress grows each frame by elapsed time over cooldownDuration and is clamped to 1, so a
    /// 2-second cooldown at 60 frames per second ends after about 120 frames.
    /// </summary>
    IEnumerator StartCooldown(float progress)
    {
        mCooldownProgress = progress;
        mIsInCooldown = true;
        while (mCooldownProgress < 1f)
        {
            mCooldownProgress += Time.deltaTime / cooldownDuration;
            mCooldownProgress = Mathf.Min(mCooldownProgress, 1f);
            yield return null;
        }
        mIsInCooldown = false;
        mCooldownProgress = 1f;

        yield return null;
    }

    /// <summary>
    /// Time accumulates in seconds; each full chargeReloadDuration adds one charge and the excess
    /// carries over. The running flag keeps the charges setter from starting a second copy.
    /// </summary>
    IEnumerator ReloadCharges()
    {
        mChargesAreReloading = true;
        while (charges < maxCharges)
        {
            mChargeReloadProgress += Time.deltaTime;
            if (mChargeReloadProgress >= chargeReloadDuration)
            {
                AddCharges(1);
                mChargeReloadProgress -= chargeReloadDuration;
            }
            yield return null;
        }
        mChargesAreReloading = false;

        yield return null;
    }

    public virtual bool ReleaseGamePadInput()
    {
        return true;
    }

    /// <summary>
    /// The callback runs later if the sheep is waking up or asleep, and at once otherwise; callers
    /// can't assume it has run on return.
    /// </summary>
    protected void HandleSleepingSheep(InputHandler target, StateWakeUp.WokeUp wakeUpCallback)
    {
        StateWakeUp stateWakeUp = target.GetComponent<StateWakeUp>();

        if (stateWakeUp != null)
        {
            stateWakeUp.OnWokeUp += wakeUpCallback;
        }
        else
        {
            StateSleeping stateSleeping = target.GetComponent<StateSleeping>();
            if (stateSleeping != null)
            {
                stateSleeping.WakeUpWhenReady(wakeUpCallback);
            }
            else
            {
                wakeUpCallback(target);
            }
        }
    }

    public void CheckResources(Action confirmCallback, Action cancelCallback)
    {
        if (HasEnoughResources())
        {
            if (confirmCallback != null)
            {
                confirmCallback();
            }
        }
        else
        {
            // If gems themselves are part of the price, only the gem shop popup opens, with no
            // success callback, so the purchase is not resumed after buying gems.
            for (int i = 0; i < itemPrice.Count; i++)
            {
                if (itemPrice[i].resource == Resource.Gem && itemPrice[i].amount > 0)
                {
                    PopupQueue.PopupGemsParameters param = new PopupQueue.PopupGemsParameters();
                    param.CallbackSuccess = null;
                    param.CallbackCancel = cancelCallback;
                    param.ResourceDisplayVisibility = PopupQueue.Visibility.kOpen;
                    param.AddBackgroundPlane = true;
                    PopupQueue.CreatePopup<PopupGems>(param);
                    return;
                }
            }
            // Otherwise the missing resources are offered for gems, and confirming runs
            // confirmCallback.
            int gemCosts = ResourceManager.GetGemCostForMissingResources(itemPrice);
            CurrencyPrices[] prices = ResourceManager.GetMissingResources(itemPrice);
            ResourceManager.CreatePayWithGemsPopup(confirmCallback, cancelCallback, gemCosts, prices);
        }
    }

    public void CheckCooldown(Action confirmCallback, Action cancelCallback)
    {
        if (!IsInCooldown())
        {
            if (confirmCallback != null)
            {
                confirmCallback();
            }
        }
        else
        {
            CreateSkipCooldownPopup(confirmCallback, cancelCallback, GetGemCostsForCooldown());
        }
    }
    private void CreateSkipCooldownPopup(Action confirmCallback, Action cancelCallback, int gemCosts)
    {
        // The popup price combines the cooldown gems with the gem value of missing resources, so
        // one confirmation covers both.
        int missingResourcesGemCost = ResourceManager.GetMissingResourcesAsGemCosts(itemPrice);
        int combinedGemCosts = gemCosts + missingResourcesGemCost;
        Action confirm = delegate
        {
            // The gem check runs on confirm, not when the popup opens.
            if (GlobalGameObjects.ResourceManager.HasResource(Resource.Gem, combinedGemCosts))
            {
                if (confirmCallback != null)
                {
                    confirmCallback();
                }
            }
            else
            {
                PopupQueue.PopupGemsParameters param = new PopupQueue.PopupGemsParameters();
                param.CallbackSuccess = delegate
                {
                    // re-open price popup, to update the amount of gems that are needed
                    CreateSkipCooldownPopup(confirmCallback, cancelCallback, gemCosts);
                };
                param.CallbackCancel = cancelCallback;
                param.ResourceDisplayVisibility = PopupQueue.Visibility.kOpen;
                param.AddBackgroundPlane = true;
                PopupQueue.CreatePopup<PopupGems>(param);
            }
        };


        Action cancel = delegate
        {
            if (cancelCallback != null)
            {
                cancelCallback();
            }
        };

        // Remaining seconds are rounded to whole seconds and shown as minutes:seconds, so 90
        // seconds becomes 1:30.
        TimeSpan timeSpan = TimeSpan.FromSeconds(Mathf.RoundToInt(cooldownDuration * (1 - mCooldownProgress)));

        string remainingTime = string.Format("{0}:{1:00}", (int)timeSpan.TotalMinutes, timeSpan.Seconds);

        string title;
        string text;

        // The wording switches to buy-instantly when resources are also missing.
        if (missingResourcesGemCost > 0)
        {
            title = Language.GetStringWithParams("T_POPUP_BUY_INSTANTLY_TITLE", "number", combinedGemCosts.ToString());
            text = Language.GetStringWithParams("T_POPUP_BUY_INSTANTLY_TEXT", "number", remainingTime);
        }
        else
        {
            title = Language.GetStringWithParams("T_POPUP_SKIP_COOLDOWN", "number", combinedGemCosts.ToString());
            text = Language.GetStringWithParams("T_POPUP_SKIP_COOLDOWN_MIN", "number", remainingTime);
        }
        

        CurrencyPrices[] prices = { new CurrencyPrices(Resource.Gem, combinedGemCosts) };

        PopupQueue.PopupYesNoPriceTextParameters param = new PopupQueue.PopupYesNoPriceTextParameters();
        param.Title = title;
        param.Text = text;
        param.Prices = prices;
        param.CallbackCancel = cancel;
        param.CallbackConfirm = confirm;
        param.ResourceDisplayVisibility = PopupQueue.Visibility.kOpen;
        param.AddBackgroundPlane = true;

        PopupQueue.CreatePopup<PopupYesNoPriceText>(param);

        GoogleAnalyticsHandler.LogView("SKIP_COOLDOWN_POPUP");
    }

    public bool CheckUnlock()
    {
        InitRequirements();
        // No requirements means the item unlocks at once; otherwise every requirement must be
        // fulfilled.
        bool fullfilled = Requirements == null || Requirements.Count() < 1;

        if (!fullfilled)
        {
            fullfilled = true;
            for (int i = 0; i < Requirements.Length; i++)
            {
                fullfilled &= Requirements[i].IsFulfilled();
            }
        }

        // Returns true only when this call unlocked the item; no message is shown here.
        if (isLocked && fullfilled)
            return Unlock(false);
        return false; // we assume that if the item was already unlocked there is no need to show the popup again
    }

    /// <summary>
    /// Assigns through the properties so their setters resume the cooldown and charge reload
    /// coroutines.
    /// </summary>
    public void RestoreFromSavegame(bool isLocked, float reloadProgress, float cooldownProgress, int charges)
    {
        this.isLocked = isLocked;
        chargeReloadProgress = reloadProgress;
        this.cooldownProgress = cooldownProgress;
        this.charges = charges;
        // Listeners learn of unlocked items restored from a save, since Unlock is not called then.
        if (!isLocked && OnItemUnlocked != null)
            OnItemUnlocked();
    }
    public bool Unlock(bool showUnlockMessage)
    {
        // PlaceHolder items never unlock, and unlocking twice returns false.
        if (!isLocked || itemIdentifier == ItemEnum.PlaceHolder)
            return false;

        isLocked = false;
        hasUnseenUnlock = true;

        if (showUnlockMessage)
        {
            MessageSystem.ShowMessage<ItemUnlockMessage>(new List<GameObject>{ SupplyIcon() });
        }

        if (OnItemUnlocked != null)
            OnItemUnlocked();

        return true;
    }

    /// <summary>
    /// Builds a new icon GameObject on the UI layer, which the caller owns; the optional overlay is
    /// a child offset slightly along the negative z axis.
    /// </summary>
    public GameObject SupplyIcon()
    {
        int layerUI = LayerMask.NameToLayer("UI");
        GameObject icon = new GameObject("icon");
        icon.AddComponent<SpriteRenderer>().sprite = this.icon;
        icon.layer = layerUI;
        if (hasOverlay)
        {
            GameObject overlay = new GameObject("overlay");
            overlay.transform.parent = icon.transform;
            overlay.transform.localPosition = Vector3.zero + Vector3.back * 0.01f;
            overlay.transform.localScale = Vector3.one;
            SpriteRenderer overlayImage = overlay.AddComponent<SpriteRenderer>();
            overlayImage.sprite = this.overlayImage;
            overlayImage.color = overlayColor;
            overlay.layer = layerUI;
        }
        return icon;
    }

    public virtual bool ShowGreyscaledInShop()
    {
        return IsLocked() || IsLockedByEnvironment();
    }

    public virtual bool CanBeBought()
    {
        return !IsLocked() && !IsLockedByEnvironment();
    }
    
    /// <summary>
    /// A category bound to an environment wins, and the item is locked anywhere else; otherwise it
    /// is locked only in the listed environments.
    /// </summary>
    public bool IsLockedByEnvironment()
    {
        Environments categoryEnv = ShopItemHolder.GetInstance().GetCategoryEnvironment(category);
        if (categoryEnv != Environments.kUndefined)
        {
            return GlobalGameObjects.EnvironmentsManager.CurrentEnvironment != categoryEnv;
        }
        for (int i = 0; i < lockedInEnvironments.Length; i++)
        {
            if (GlobalGameObjects.EnvironmentsManager.CurrentEnvironment == lockedInEnvironments[i])
            {
                return true;
            }
        }
        return false;
    }

    public abstract void ActivateItem(InputHandler target, bool isForFree = false);

    public abstract int GetHighlightBitMask();

    public virtual void OnRefresh()
    { }

    public void OnLoad(List<Type> attributes)
    { }
    /// <summary>
    /// Orders ascending by sortingOrder; a null or non-ShopItem argument compares as equal.
    /// </summary>
    public int CompareTo(object obj)
    {
        ShopItem otherItem = obj as ShopItem;
        if (otherItem != null)
        {
            if (otherItem.sortingOrder > sortingOrder)
            {
                return -1;
            }
            else if (otherItem.sortingOrder < sortingOrder)
            {
                return 1;
            }
        }
        return 0;
    }

}
