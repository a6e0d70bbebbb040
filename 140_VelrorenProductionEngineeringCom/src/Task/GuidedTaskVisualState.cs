namespace Velroren.Production.Engineering.Common
{
    /// <summary>How a task shows for the current selection.</summary>
    public enum GuidedTaskVisualState
    {
        Enabled,
        Disabled,
        Hidden,
        Default = 3,
        Processing = 4,
        Ready = 5,
        Runnable = 6,
    }
}
