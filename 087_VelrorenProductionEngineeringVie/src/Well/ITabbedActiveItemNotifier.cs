namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Active item notifier aware of tabs
    /// </summary>
    public interface ITabbedActiveItemNotifier : IActiveItemNotifier
    {
        /// <summary>
        /// Determines whether the item is in the current tab.
        /// </summary>
        bool IsItemInTheCurrentTab(object item);

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        void Refresh(object sender);
    }
}
