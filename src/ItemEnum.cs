/// <summary>
/// One member per shop item; the names match the item objects' names in the scene.
/// </summary>
public enum ItemEnum
{
    PlaceHolder,
    SleepingPill,
    WaterBucket,
    WateringCan
}
