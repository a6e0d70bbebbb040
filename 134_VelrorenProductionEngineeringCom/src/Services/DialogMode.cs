namespace Velroren.Production.Engineering.CommonInterfaces.Enums
{
    /// <summary>How the view service shows a dialog.</summary>
    public enum DialogMode
    {
        /// <summary>Modal, with OK and Cancel.</summary>
        Modal,

        /// <summary>Modal; OK commits the view model, Cancel drops the edits.</summary>
        OkCancel,
    }
}
