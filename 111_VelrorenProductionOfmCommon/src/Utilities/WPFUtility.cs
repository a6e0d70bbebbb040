// Written for this build: the first commit uses this class of the Ofm common utilities but no
// part holds it. Only the members that this part calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace Velroren.Production.Ofm.Common.Utilities
{
    /// <summary>
    /// Walks the WPF visual tree, and runs work on the UI thread.
    /// </summary>
    public static class WPFUtility
    {
        /// <summary>
        /// The nearest element above child that is a T, or null.
        /// </summary>
        public static T FindVisualAncestor<T>(this DependencyObject child) where T : class
        {
            DependencyObject parent = child == null ? null : VisualTreeHelper.GetParent(child);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as T;
        }

        /// <summary>The display (presentation mode host) the element is shown in, or null.</summary>
        public static Interfaces.IDisplayMode FindDisplayAncestor(this DependencyObject child)
        {
            return child.FindVisualAncestor<Interfaces.IDisplayMode>();
        }

        /// <summary>The dashboard the element is shown in, or null.</summary>
        public static Interfaces.IDashboard FindDashboardAncestor(this DependencyObject child)
        {
            return child.FindVisualAncestor<Interfaces.IDashboard>();
        }

        /// <summary>
        /// The direct children of parent that are a T.
        /// </summary>
        public static IEnumerable<T> FindVisualImmediateChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            var count = parent == null ? 0 : VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                if (VisualTreeHelper.GetChild(parent, i) is T child)
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// Every element below parent that is a T, depth first.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                yield break;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T descendant in FindVisualChildren<T>(child))
                {
                    yield return descendant;
                }
            }
        }
    
        /// <summary>
        /// The first element below parent (depth first) that is a T, or null.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            foreach (T child in FindVisualChildren<T>(parent))
            {
                return child;
            }

            return null;
        }

        /// <summary>
        /// The date that a chart value (an OLE Automation date) stands for, as short date text;
        /// empty for a value that is no date.
        /// </summary>
        public static string GetDateTimeFromDouble(double value)
        {
            if (double.IsNaN(value) || value < -657435.0 || value > 2958465.99999999)
            {
                return string.Empty;
            }

            return DateTime.FromOADate(value).ToString("d", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Runs the action with the state on the UI thread once the work queued there before it is
        /// done (at once when there is no UI thread).
        /// </summary>
        public static void InvokeUsingDispatcher<T>(Action<T> action, T state)
        {
            InvokeUsingDispatcher(o => action((T)o), state);
        }

        public static void InvokeUsingDispatcher(Action<object> action, object state)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null)
            {
                action(state);
                return;
            }

            dispatcher.BeginInvoke(DispatcherPriority.Background, action, state);
        }
    }
}
