namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System.Windows;

    /// <summary>
    /// Marks a control that the context help leaves out when it looks for the help topic of the controls under the mouse.
    /// </summary>
    internal static class HelpTopicUtility
    {
        public static readonly DependencyProperty ExcludedFromHelpTopicSearchProperty = DependencyProperty.RegisterAttached(
            "ExcludedFromHelpTopicSearch", typeof(bool), typeof(HelpTopicUtility), new PropertyMetadata(false));

        public static bool GetExcludedFromHelpTopicSearch(DependencyObject element)
        {
            return (bool)element.GetValue(ExcludedFromHelpTopicSearchProperty);
        }
    }
}
