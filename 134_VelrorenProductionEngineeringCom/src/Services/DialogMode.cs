namespace Velroren.Production.Engineering.CommonInterfaces.Enums
{
    /// <summary>How the view service shows a dialog.</summary>
    public enum DialogMode
    {
        /// <summary>Modal, with OK and Cancel.</summary>
        Modal,

        /// <summary>Modal; OK commits the view model, Cancel drops the edits.</summary>
        OkCancel,
        Modeless,
        ModelessInstance, // a modeless dialog that is shown once, as the GIS view (069) opens it,
        OK = 4,
    }
}
