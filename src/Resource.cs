/// <summary>
/// The two currencies; ResourceManager starts both at zero.
/// </summary>
public enum Resource
{
    Coin,
    Gem
}
