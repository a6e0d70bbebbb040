namespace Velroren.Production.Engineering.Common
{
    /// <summary>How a task shows for the current selection.</summary>
    public enum GuidedTaskVisualState
    {
        Enabled,
        Disabled,
        Hidden,
        Inactive = Disabled,
        Invisible = Hidden,
        Available = Enabled,
        Default,
        Processing,
        Ready,
        Runnable,
    }
}
