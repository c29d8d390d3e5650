/// <summary>
/// An empty challenge type. Progress reaches it only through calls that name this exact type.
/// </summary>
public class ChallengeSheepDrink : Challenge
{
}
