/*
 * Extension helpers for WPF code. Typed wrappers call IValueConverter and IMultiValueConverter
 * with the current culture and cast the result. FocusFirstElement walks the visual tree down to
 * the deepest focusable, enabled and visible element and focuses it, without entering nested focus
 * scopes. Other helpers store NaN in a DataRow as DBNull, copy a Binding with a fallback source,
 * and find the screen whose working area holds a window.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Production.Engineering.UI
{
    public static class Extension
    {
        #region IValueConverter extension 
        /// <summary>
        /// TTargetType is passed as the converter's target type and the result is cast to TOutput,
        /// so a converter that returns another type makes the cast throw.
        /// </summary>
        public static TOutput Convert<TInput, TTargetType, TOutput>(this IValueConverter converter
            , TInput input
            , object parameters = null)
        {
            return (TOutput)converter.Convert(input
                , typeof(TTargetType)
                , parameters
                , CultureInfo.CurrentCulture);
        }

        public static TOutput ConvertBack<TInput, TTargetType, TOutput>(this IValueConverter converter
            , TInput input
            , object parameters = null)
        {
            return (TOutput)converter.ConvertBack(input
                , typeof(TTargetType)
                , parameters
                , CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The target type passed to the converter is TOutput itself.
        /// </summary>
        public static TOutput Convert<TInput, TOutput>(this IValueConverter converter
            , TInput input
            , object parameters = null)
        {
            return (TOutput)converter.Convert(input
                , typeof(TOutput)
                , parameters
                , CultureInfo.CurrentCulture);
        }

        public static TOutput ConvertBack<TInput, TOutput>(
            this IValueConverter converter
            , TInput input
            , object parameters = null)
        {
            return (TOutput)converter.ConvertBack(input
                , typeof(TOutput)
                , parameters
                , CultureInfo.CurrentCulture);
        }

        #endregion

        #region IMultiValueConverter extension 
        public static TOutput Convert<TInput, TOutput>(this IMultiValueConverter converter
            , TInput[] input
            , object parameters = null)
        {
            // The typed array is boxed element by element into the object array that
            // IMultiValueConverter expects.
            return (TOutput)converter.Convert(input.Cast<object>().ToArray()
                , typeof(TOutput)
                , parameters
                , CultureInfo.CurrentCulture);
        }

        public static TOutput Convert<TInput, TTargetType, TOutput>(this IMultiValueConverter converter
            , TInput[] input
            , object parameters = null)
        {
            return (TOutput)converter.Convert(input.Cast<object>().ToArray()
                , typeof(TTargetType)
                , parameters
                , CultureInfo.CurrentCulture);
        }

        public static TOutput[] ConvertBack<TInput, TTargetType, TOutput>(this IMultiValueConverter converter
            , TInput input
            , object parameters = null)
        {
            // Only one target type is passed, and each returned element is cast to TOutput; the
            // array length is whatever the converter returns.
            return converter.ConvertBack(input
                , new Type[] { typeof(TTargetType) }
                , parameters
                , CultureInfo.CurrentCulture).Cast<TOutput>().ToArray();
        }

        public static TOutput[] ConvertBack<TInput, TOutput>(this IMultiValueConverter converter
            , TInput input
            , object parameters = null)
        {
            return converter.ConvertBack(input
                , new Type[] { typeof(TOutput) }
                , parameters
                , CultureInfo.CurrentCulture).Cast<TOutput>().ToArray();
        }
        #endregion

        public static void SetValue(this System.Data.DataRow row, string columnName, double value)
        {
            // bugfix for storing NaN into Datatable
            var dbValue = double.IsNaN(value) ? (object)DBNull.Value : value;

            row[columnName] = dbValue;
        }

        /// <summary>
        /// To Focus the first control
        /// </summary>
        public static void FocusFirstElement(this UserControl view)
        {
            // If no focusable descendant exists, nothing is focused.
            var leafChild = GetLeafFocusableChild(view);
            leafChild?.Focus();
        }
        /// <summary>
        /// Takes the first focusable descendant of the current element and repeats from that child
        /// until none remains, returning the deepest one found. The starting element itself is
        /// never returned, so the result is null if it has no focusable descendant.
        /// </summary>
        private static IInputElement GetLeafFocusableChild(IInputElement fe)
        {
            IInputElement leaf = null;

            while (GetFirstFocusableChild(fe) is var child && child != null)
                leaf = fe = child;

            return leaf;
        }

        private static IInputElement GetFirstFocusableChild(IInputElement fe)
        {
            // Returns the first descendant, in depth-first order, that is an IInputElement and is
            // focusable, enabled and not hidden if it is a FrameworkElement. Returns null when the
            // element is not a DependencyObject.
            return ((fe as DependencyObject)
                is var dep && dep != null
                ? (from vc in EnumerateVisualTree<DependencyObject>(dep, c1 => FocusManager.GetIsFocusScope(c1) == false)
                  select new { vc, iic = vc as IInputElement }
                  into a
                  where a.iic != null && a.iic.Focusable && a.iic.IsEnabled
                     && !(a.iic is FrameworkElement fe2 && !fe2.IsVisible)
                  select a.iic)
                    .FirstOrDefault()
                : null);
        }


        /// <summary>
        /// Depth-first pre-order walk. A child that is not of type T or fails eval is skipped
        /// together with its whole subtree, and a null eval yields nothing. The caller's predicate
        /// therefore keeps the search out of nested focus scopes.
        /// </summary>
        private static IEnumerable<T> EnumerateVisualTree<T>(
            T start
            , System.Predicate<T> eval) where T : System.Windows.DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(start); i++)
            {
                if (VisualTreeHelper.GetChild(start, i) is T child)
                {
                    if (eval?.Invoke(child) == true)
                    {
                        yield return child;
                        foreach (var g in EnumerateVisualTree(child, eval))
                            yield return g;
                    }
                }
            }
        }

        /// <summary>
        /// Copies Path, Mode, Converter, ConverterParameter and UpdateSourceTrigger; other Binding
        /// settings are left at their defaults on the copy.
        /// </summary>
        public static System.Windows.Data.Binding Clone(this System.Windows.Data.Binding src, object source)
        {
            var b = new System.Windows.Data.Binding();
            b.Path = src.Path;

            // A RelativeSource wins; otherwise the original Source is kept and the given source is
            // used only when it is null.
            if (src.RelativeSource != null)
            {
                b.RelativeSource = src.RelativeSource;
            }
            else
            {
                b.Source = src.Source ?? source;
            }

            b.Mode = src.Mode;
            b.Converter = src.Converter;
            b.ConverterParameter = src.ConverterParameter;
            b.UpdateSourceTrigger = src.UpdateSourceTrigger;

            return b;
        }


        #region MoveWindow logic
        /// <summary>
        /// The window's Left, Top, Width and Height are truncated to integers and tested against
        /// each screen's working area in turn. The first screen that fully contains the window is
        /// returned with true. A null window, or one not fully inside any single screen, returns
        /// false with the primary screen's working area.
        /// </summary>
        public static bool IsVisibleOnScreen(this System.Windows.Window window, out System.Drawing.Rectangle boundary)
        {
            if (window != null)
            {
                var allScreens = System.Windows.Forms.Screen.AllScreens;
                foreach (var s in allScreens)
                {
                    var windowRect = new System.Drawing.Rectangle((int)window.Left, (int)window.Top, (int)window.Width, (int)window.Height);
                    s.WorkingArea.Intersect(windowRect);
                    if (s.WorkingArea.Contains(windowRect))
                    {
                        boundary = s.WorkingArea;
                        return true;
                    }
                }
            }
            boundary = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            return false;
        }


        #endregion
    }
}
