public class PopupYesNo : Popup
{
    public void Confirm()
    {
        Close();
        PopupQueue.PopupYesNoParameters parameters = (PopupQueue.PopupYesNoParameters)Parameters;
        if (parameters.CallbackConfirm != null)
        {
            parameters.CallbackConfirm();
        }
    }

    public void Cancel()
    {
        Close();
        PopupQueue.PopupYesNoParameters parameters = (PopupQueue.PopupYesNoParameters)Parameters;
        if (parameters.CallbackCancel != null)
        {
            parameters.CallbackCancel();
        }
    }
}
