/// <summary>
/// Lists the kinds of solution that can meet a sheep's need.
/// </summary>
public class SheepNeedSolution
{
    public enum Solution
    {
        kWaterBucket,
        kHat,
        kColor
    }
}
