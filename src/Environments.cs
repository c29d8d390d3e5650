/// <summary>
/// The game environments. kUndefined comes first, so it is the enum's default value 0.
/// </summary>
public enum Environments
{
    kUndefined,
    kFarm,
    kPirate,
    kWildWest,
    kWinter
}
