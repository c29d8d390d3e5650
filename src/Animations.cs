/// <summary>
/// Three animation values. In declaration order FullWaterBucket is 0, Sleep is 1 and WakeUp is 2.
/// </summary>
public enum Animations
{
    FullWaterBucket,
    Sleep,
    WakeUp
}
