using System;
using System.Windows;
using System.Windows.Media;
using System.Collections;
using System.Collections.Generic; 
using SMath = System.Math;


namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// LogicalChildrenHelper class is a static class that is used to get the visual children of a FrameworkElement as a 
    /// IEnumerator object which can be used as a logical child.
    /// </summary>
    internal static class LogicalChildrenHelper
    {
        /// <summary>
        /// Returns a snapshot, so later changes to the children do not affect an enumeration that
        /// has already started.
        /// </summary>
        internal static IEnumerator GetEnumerator(FrameworkElement element)
        {
            int count = VisualTreeHelper.GetChildrenCount(element);
            ArrayList arrayList = new ArrayList(count);
            for (int i = 0; i < count; i++)
            {
                arrayList.Add(VisualTreeHelper.GetChild(element, i));
            }
            return arrayList.GetEnumerator();
        }
    }
}
