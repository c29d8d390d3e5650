/// <summary>
/// A yes/no popup. Each button closes it first, then runs the matching callback from its
/// PopupYesNoParameters.
/// </summary>
public class PopupYesNo : Popup
{
    public void Confirm()
    {
        Close(((PopupQueue.PopupYesNoParameters)Parameters).CallbackConfirm);
    }

    public void Cancel()
    {
        Close(((PopupQueue.PopupYesNoParameters)Parameters).CallbackCancel);
    }
}
