using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Telerik.ReportViewer.Wpf;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// Holds the Refresh attached property; setting it true on a ReportViewer reloads the report
    /// once, then clears itself.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RefreshBehavior
    {
        /// <summary>
        /// Dependency property used to provided the behavior to a report viewer to allow for the externally controlled
        /// refreshing of a report with updated data source contents.
        /// </summary>
        public static readonly DependencyProperty RefreshProperty =
            DependencyProperty.RegisterAttached("Refresh", typeof(bool), typeof(RefreshBehavior),
                new PropertyMetadata(false, (o, e) =>
                {
                    // get ref to report viewer we are attached to
                    var viewer = o as ReportViewer;
                    if (viewer == null)
                    {
                        return;
                    }

                    // Only a change to true acts. Resetting to false re-enters this callback
                    // harmlessly and makes the next true a change again, so each true refreshes
                    // once.
                    if ((bool)e.NewValue)
                    {
                        // force the refresh from the data source
                        viewer.RefreshReport();

                        //optionally, reset the binding so you behave like a trigger
                        SetRefresh(o, false);
                    }
                }));

        public static bool GetRefresh(DependencyObject obj)
        {
            return (bool)obj.GetValue(RefreshProperty);
        }

        public static void SetRefresh(DependencyObject obj, bool value)
        {
            obj.SetValue(RefreshProperty, value);
        }
    }
}
