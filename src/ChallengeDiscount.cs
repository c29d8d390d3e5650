/// <summary>
/// An empty challenge type. ChallengeController tells it apart only by its exact runtime type.
/// </summary>
public class ChallengeDiscount : Challenge
{
}
