/// <summary>
/// A yes/no popup whose parameters also carry text and prices.
/// </summary>
public class PopupYesNoPriceText : PopupYesNo
{
}
