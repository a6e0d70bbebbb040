/*
 * Static helpers for the WPF client: key filtering for numeric text boxes, colour creation,
 * searches up and down the visual and logical trees, evaluation of property paths and bindings
 * against arbitrary objects, cursor control, and parsing of stream and clipboard text. It also
 * holds integer range helpers and a default soil conductivity table. The binding helpers share one
 * attached property as a throwaway target: each call builds a fresh DependencyObject, binds it,
 * and reads or writes through it, so nothing outlives the call. Clipboard parsing splits the text
 * into rows first and then splits each row by CSV or tab rules.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Production.Engineering.UI
{
    public static class Utilities
    {
        /// <summary>
        /// One instance is shared by every GetRandomColor call, so the colours come from a single
        /// sequence.
        /// </summary>
        private static readonly Random RandomSeed = new Random();
        /// <summary>
        /// Registered once with DependencyObject as owner and used only as the binding target for
        /// Eval, GetValueFromBinding and SetValueFromBinding; its value lives only on the temporary
        /// objects those methods create.
        /// </summary>
        private static readonly DependencyProperty DummyProperty = DependencyProperty.RegisterAttached("Dummy", typeof(object), typeof(DependencyObject), new UIPropertyMetadata(null));

        /// <summary>
        /// Function to check for restricting input characters
        /// </summary>
        /// <param name="text">Text entered so far</param>
        /// <returns>True if not allowed or False if allowed</returns>
        public static bool CharacterHandled(string text, Key key, int caretIndex)
        {
            // True blocks the key. Taken together, the rules admit digits, one '.', one ',', one
            // 'e', and a sign only at the start or directly after 'e'. For example, typing 1.5e-3
            // passes every check.
            bool handled = false;

            // Shift turns a top-row digit into a symbol, so any digit key pressed with Shift is
            // rejected outright.
            bool isNumPad = (key >= Key.D0 && key <= Key.D9) || (key >= Key.NumPad0 && key <= Key.NumPad9);
            bool isShift = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);

            if (isNumPad && isShift)
            {
                return true;
            }

            // Keys whose character may appear only once: the key is blocked when the lower-cased
            // text already contains that character. Key.E is listed here, so it is caught before
            // the A to Z rule. '1.5' followed by E passes, but '1.5e3' followed by E is blocked.
            var key2Character = new Dictionary<Key, string> { { Key.OemPeriod, "." }, { Key.OemComma, "," }, { Key.Decimal, "." }, { Key.E, "e" } };
            // Plus keys are accepted only directly after an 'e'.
            var key2Character2 = new Dictionary<Key, string> { { Key.OemPlus, "+" }, { Key.Add, "+" }};

            // Punctuation and numpad operator keys that are rejected whatever the text holds.
            List<Key> restrictedPunctuations = new List<Key>() {Key.Oem1, Key.Oem2, Key.Oem3, Key.Oem4, Key.Oem5, Key.Oem6, Key.Oem7,
                                                                Key.Multiply, Key.Divide};

            if (restrictedPunctuations.Contains(key))
            {
                return true;
            }

            // Lower-casing lets an 'E' that is already present count as the exponent for the
            // once-only and after-'e' checks.
            string textLower = text.ToLower();

            if (isShift)
            {
                // Comma and period are accepted only when Shift is not held.
                if (key == Key.OemComma || key == Key.OemPeriod)
                {
                    handled = true;
                    return handled;
                }
            }
            if (key2Character.ContainsKey(key))
            {
                string c = key2Character[key];
                handled = textLower.Contains(c);
            }
            else if (key == Key.Subtract || key == Key.OemMinus)
            {
                if (isShift)
                {
                    return true;
                }

                // An unshifted minus is always accepted on blank text or with the caret at
                // position 0, giving a leading sign. Elsewhere it is accepted only when the text
                // ends in 'e', as in '2e' followed by minus.
                if (string.IsNullOrWhiteSpace(textLower) || caretIndex == 0)
                {
                    return false;
                }
                
                handled = !textLower.EndsWith("e");
            
            }
            else if (key2Character2.ContainsKey(key))
            {
                handled = !textLower.EndsWith("e");
            }
            else if (key >= Key.A && key <= Key.Z)
            {
                // Every other letter is rejected. Any key that no branch catches, such as an
                // unshifted digit, is allowed.
                handled = true;
            }

            return handled;
        }

        /// <summary>
        /// Converts a Hex string to Color
        /// </summary>
        /// <param name="hex">Hex string representation of color</param>
        /// <returns>Color</returns>
        public static Color GetColorFromHex(string hex)
        {
            // Accepts the colour with or without a leading '#': 'FF8000' and '#FF8000' both reach
            // the converter as '#FF8000'. A string it cannot parse makes ColorConverter throw.
            if (hex[0] == '#')
            {
                hex = hex.Substring(1);
            }
            return (Color)ColorConverter.ConvertFromString($"#{hex}");
        }

        /// <summary>
        /// Gets random color
        /// </summary>
        public static Brush GetRandomColor()
        {
            // The upper bound of Next is exclusive, so each channel lies between 0 and 254.
            byte r = Convert.ToByte(RandomSeed.Next(0, 255));
            byte g = Convert.ToByte(RandomSeed.Next(0, 255));
            byte b = Convert.ToByte(RandomSeed.Next(0, 255));
            Brush brush = new SolidColorBrush(Color.FromRgb(r, g, b));

            // A frozen brush is read-only, so it can be used from other threads and WPF does not
            // track changes to it.
            if (brush.CanFreeze)
            {
                brush.Freeze();
            }
            return brush;
        }

        public static T FindAncestor<T>(this Visual visual) where T : class
        {
            // The search starts at the parent, so the visual itself is never returned even if it
            // is a T. Null is returned once the walk passes the root.
            DependencyObject d = visual;
            do
            {
                d = System.Windows.Media.VisualTreeHelper.GetParent(d);
            } while ((d != null) && (!                (d is T)));

            return d as T;
        }

        public static T GetVisualChild<T>(this DependencyObject dependencyObject) where T : Visual
        {
            // Depth-first search: each child is tested, then its whole subtree is searched before
            // the next sibling, and the first match in that order wins. The starting object itself
            // is not tested, and null means no match was found.
            T child = null;
            int children = System.Windows.Media.VisualTreeHelper.GetChildrenCount(dependencyObject);
            for (int i = 0; i < children; i++)
            {
                DependencyObject v = (DependencyObject)System.Windows.Media.VisualTreeHelper.GetChild(dependencyObject, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }


        /// <summary>
        /// Gets all visual children of the specified type from parent.
        /// </summary>
        /// <param name="parent"></param>
        public static IEnumerable<T> GetVisualChildren<T>(DependencyObject parent) where T : Visual
        {
            // Lazy depth-first enumeration: a matching child is yielded before its own
            // descendants, and matches nested inside a match are yielded too. The tree is walked
            // only as the caller iterates.
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);
                if (child != null)
                {
                    if (child is T)
                    {
                        yield return child as T;
                    }
                    foreach (T childOfChild in GetVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }


        public static T GetLogicalChild<T>(DependencyObject dependencyObject) where T : Visual
        {
            T child = null;
            if (dependencyObject != null)
            {
                System.Collections.IEnumerable children = LogicalTreeHelper.GetChildren(dependencyObject);
                foreach (object d in children)
                {
                    // Logical children can be plain objects such as strings. Those give a null v,
                    // and the recursive call returns null for it, so the loop moves on to the next
                    // child.
                    DependencyObject v = d as DependencyObject;
                    child = v as T;
                    if (child != null)
                    {
                        break;
                    }
                    child = GetLogicalChild<T>(v);
                    if (child != null)
                    {
                        break;
                    }
                }
            }
            return child;
        }

        /// <summary>
        /// Evaluates the specified expression using the specified container.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="expression">The expression.</param>
        public static object Eval(this object container, string expression)
        {
            // A path containing '.' or '[' (for example 'Customer.Name' or 'Items[0]') is resolved
            // by a WPF binding whose source is the container, and the value is read back from the
            // temporary target.
            if ((expression != null) && (expression.Contains(".") || expression.Contains(@"[")))
            {
                Binding binder = new Binding(expression)
                {
                    Source = container
                };
                DependencyObject d = new DependencyObject();
                BindingOperations.SetBinding(d, DummyProperty, binder);
                return d.GetValue(DummyProperty);
            }

            // A plain name is read by reflection as a public property. If no such property exists,
            // or the expression is blank, the result falls back to container.ToString(). A null
            // container gives an empty string.
            if (container != null && !string.IsNullOrWhiteSpace(expression))
            {
                var fieldType = container.GetType();
                var fieldInfo = fieldType.GetProperty(expression);
                if (fieldInfo != default(PropertyInfo))
                {
                    return fieldInfo.GetValue(container, null);
                }
            }
            if (container != null)
            {
                return container.ToString();
            }

            return string.Empty;
        }

		public static object GetValueFromBinding(this object container, BindingBase bindingBase)
		{
			// Only a plain Binding is handled; a MultiBinding, a PriorityBinding or null gives
			// null. The Explicit trigger means the temporary target never pushes a value back to
			// the source while it is read.
			Binding binding = bindingBase as Binding;
			if (binding != null)
			{
				Binding cloneBinding = binding.Clone(container);
				cloneBinding.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
				DependencyObject dependencyObject = new DependencyObject();
			    BindingOperations.SetBinding(dependencyObject, DummyProperty, cloneBinding);
				return dependencyObject.GetValue(DummyProperty);
			}

			return null;
		}

		public static void SetValueFromBinding(object container, BindingBase bindingBase, object value)
		{
			// Does nothing unless bindingBase is a Binding and the container is non-null. TwoWay
			// mode with the PropertyChanged trigger makes the SetValue below flow at once through
			// the binding path into its source.
			Binding binding = bindingBase as Binding;
			if (binding != null && container != null)
			{
				Binding cloneBinding = binding.Clone(container);
				cloneBinding.Mode = BindingMode.TwoWay;
				cloneBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
				DependencyObject dependencyObject = new DependencyObject();
                BindingOperations.SetBinding(dependencyObject, DummyProperty, cloneBinding);
				dependencyObject.SetValue(DummyProperty, value);
			}
		}

		/// <summary>
		/// Sets the cursor for the application mouse pointer
		/// </summary>
		/// <param name="busy">if true sets the mouse pointer to a busy glyph</param>
		public static void SetCursor(bool busy)
		{
			// Mouse.OverrideCursor applies to the whole application; null removes the override so
			// that each element's own cursor shows again.
			Mouse.OverrideCursor = busy ? Cursors.Wait : null;
		}

		/// <summary>The text a stored result file (engine output, summary, VFP table) holds, read from its start.</summary>
		public static string DeserializeTextStream(this System.IO.Stream stream)
		{
			if (stream == null)
				return string.Empty;
			// A seekable stream is rewound so the text is read from its first byte even if it was
			// read before; a stream that cannot seek is read from where it stands. UTF-8 is the
			// default, but byte-order-mark detection lets a marked UTF-16 or UTF-32 file decode
			// correctly. leaveOpen keeps the stream open for the caller after the reader is
			// disposed.
			if (stream.CanSeek)
				stream.Position = 0;
			using (var reader = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8, true, 4096, true))
			{
				return reader.ReadToEnd();
			}
		}

		public static IDisposable NewWaitCursorScope()
		{
			Mouse.OverrideCursor = Cursors.Wait;
			// The token holds the action that clears the override. That action sets null instead
			// of restoring the earlier cursor, so ending an inner scope also ends an outer scope's
			// wait cursor. SetCursor(false) clears it as well.
			return new DisposableToken(() => { Mouse.OverrideCursor = null; });
		}

        /// <summary>
        /// Function for parsing data in the clipboard and converting them to string array.
        /// </summary>
        /// <returns>
        /// A list of strings if content is available otherwise return null
        /// </returns>
        public static List<string[]> ParseClipboardData()
        {
            // CSV is preferred, and plain text is read only when the clipboard holds no CSV. That
            // choice decides whether each row is split on ',' or on tabs. The result is null when
            // neither format is present, when the data is neither a string nor a MemoryStream, or
            // when no rows remain.
            List<string[]> resultList = null;
            object data;
            IClipboardService clipboardService = ServiceDirectory.GetService<IClipboardService>();
            IDataObject dataObj = clipboardService.GetDataObject();
            bool isCSV = false;
            if ((data = dataObj.GetData(DataFormats.CommaSeparatedValue)) != null)
            {
                isCSV = true;
            }
            else
            {
                data = dataObj.GetData(DataFormats.Text);
            }

            string dataString = data as string;

            if ((dataString == null) && (data is MemoryStream))
            {
                MemoryStream dataStream = data as MemoryStream;
                // StreamReader defaults to UTF-8 with byte-order-mark detection and reads from the
                // stream's current position.
                System.IO.StreamReader dataReader = new System.IO.StreamReader(dataStream);
                dataString = dataReader.ReadToEnd();
            }

            if (dataString != null)
            {
                // Empty rows are dropped, so a trailing line break adds no row.
                string[] rows = dataString.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                if (rows.Length > 0)
                {
                    resultList = rows.Select(row => ParseCsvOrTextFormat(row, isCSV)).ToList();
                }
            }

            return resultList;
        }

        /// <summary>
        /// Private method <c>ParseCsvOrTextFormat</c> for parsig the string on current position.
        /// </summary>
        /// <param name="value">text to be parsed.</param>
        /// <returns>An array of strings</returns>
        private static string[] ParseCsvOrTextFormat(string value, bool isCSV)
        {
            // Scans one row and cuts a field at each separator; stringStartPosition marks where a
            // field begins and currentPosition where it ends. In CSV mode, 'a,b' gives 'a' at the
            // comma and 'b' at the last character, and 'a,,b' gives 'a', '' and 'b'. A separator
            // as the final character adds no empty field after it. Quotes at either end of a field
            // are trimmed in both modes.
            List<string> stringList = new List<string>();
            char separator = isCSV ? ',' : '\t';
            int stringStartPosition = 0;
            int currentPosition = 0;
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (c == separator)
                {
                    stringList.Add(value.Substring(stringStartPosition, currentPosition - stringStartPosition).Trim('\"'));
                    stringStartPosition = currentPosition + 1;
                    currentPosition = stringStartPosition;
                }
                else if (c == '\"' && isCSV)
                {
                    // In CSV mode a quote opens a quoted field, and the scan jumps to its closing
                    // quote so that separators inside it are kept: '"x,y"' yields x,y. A quote as
                    // the last character throws FormatException. When the closing quote ends the
                    // row, the field is added here, because the final-character branch below is
                    // never reached for it.
                    i++;
                    stringStartPosition = i;
                    if (i >= value.Length)
                    {
                        throw new FormatException(string.Format("value: {0} had a format exception", value));
                    }
                    char cc = value[i];
                    while (cc != '\"' && i < value.Length)
                    {
                        i++;
                        cc = value[i];
                    }
                    currentPosition = i;
                    if (i + 1 == value.Length)
                    {
                        stringList.Add(value.Substring(stringStartPosition, currentPosition - stringStartPosition).Trim('\"'));
                    }
                }
                else if (i + 1 == value.Length)
                {
                    // The last character ends the row, so the field runs from its start to the end
                    // of the string.
                    stringList.Add(value.Substring(stringStartPosition).Trim('\"'));
                    break;
                }
                else
                {
                    currentPosition++;
                }
            }

            return stringList.ToArray();
        }

        public static bool IsBetween(this int value, int minValue, int maxValue)
        {
            // Bounds may come in either order and both are inclusive: 5.IsBetween(10, 1) swaps the
            // bounds to 1..10 and returns true.
            int min = minValue;
            int max = maxValue;
            if (min > max)
            {
                int t = min;
                min = max;
                max = t;
            }

            return value >= min && value <= max;
        }

        /// <summary>
        /// The integers from one bound to the other, both included, in the bounds' order, e.g.
        /// 3.Sequence(1) gives 3, 2, 1.
        /// </summary>
        public static IEnumerable<int> Sequence(this int from, int to)
        {
            // The loop stops at to + step, one past the far bound, so equal bounds yield a single
            // value: 4.Sequence(4) gives 4.
            int step = from <= to ? 1 : -1;
            for (int i = from; i != to + step; i += step)
            {
                yield return i;
            }
        }

        /// <summary>
        /// The nearest ancestor of type T in the visual tree (the logical tree where the visual
        /// one ends), or null when there is none.
        /// </summary>
        public static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            // The visual parent is asked for only when child is a Visual, and the logical Parent
            // only when child is a FrameworkElement with no visual parent. Any other
            // DependencyObject, such as a FrameworkContentElement, yields null here. The search
            // starts at the parent, so child itself is never returned.
            DependencyObject parent = child is Visual ? VisualTreeHelper.GetParent(child) : null;
            parent = parent ?? (child is FrameworkElement element ? element.Parent : null);
            if (parent == null)
            {
                return null;
            }

            return parent as T ?? TryFindParent<T>(parent);
        }

        /// <summary>
        /// Typical thermal conductivities of the soil types, in W/(m.K); a user-defined soil has none.
        /// </summary>
        public static Dictionary<SoilType, double> GetDefaultSoilConductivities()
        {
            // A new dictionary is built on every call, so a caller may change its copy without
            // affecting others. It has 20 entries, and an indexer lookup for any SoilType not
            // listed throws KeyNotFoundException.
            return new Dictionary<SoilType, double>
            {
                { SoilType.Deepwater, 1.0 }, { SoilType.PeatDry, 0.17 }, { SoilType.PeatWet, 0.54 }, { SoilType.PeatIcy, 1.89 },
                { SoilType.Loam, 0.91 }, { SoilType.SandyDry, 0.35 }, { SoilType.SandyMoist, 1.0 }, { SoilType.SandySoaked, 2.6 },
                { SoilType.ClayDry, 0.35 }, { SoilType.ClayMoist, 1.3 }, { SoilType.ClayWet, 1.45 }, { SoilType.ClayFrozen, 2.5 },
                { SoilType.Gravel, 0.95 }, { SoilType.GravelSandy, 2.5 }, { SoilType.Limestone, 1.3 }, { SoilType.Sandstone, 1.65 },
                { SoilType.Ice, 2.22 }, { SoilType.IceN40C, 2.66 }, { SoilType.SnowLoose, 0.08 }, { SoilType.SnowHard, 0.7 },
            };
        }
    }
}
