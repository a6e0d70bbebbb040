/*
 * Extends ColorContentItem with bindable font settings: a font family, a source of families to
 * choose from, bold, italic and underline flags, and one visibility flag per style so a view can
 * hide controls it does not support. Every property is a dependency property with a plain CLR
 * wrapper, so values can be bound, styled and change-notified by WPF.
 */
namespace Velroren.Production.Engineering.UI.Primitives
{
    using System.Windows;
    using System.Drawing;

    public class FontContentItem : ColorContentItem
    {
        /// <summary>
        /// Typed as object, so any collection or other source of families can be bound without
        /// conversion.
        /// </summary>
        public static readonly DependencyProperty FontFamiliesProperty =
            DependencyProperty.Register("FontFamilies", typeof(object), typeof(FontContentItem), new UIPropertyMetadata());

        /// <summary>
        /// With System.Drawing as the only font namespace imported, FontFamily here is
        /// System.Drawing.FontFamily, not the WPF media type.
        /// </summary>
        public static readonly DependencyProperty FontFamilyProperty =
            DependencyProperty.Register("FontFamily", typeof(FontFamily), typeof(FontContentItem), new UIPropertyMetadata());

        /// <summary>
        /// No default is given, so IsBold and IsItalic start at false, the default of bool;
        /// IsUnderlined sets false explicitly.
        /// </summary>
        public static readonly DependencyProperty IsBoldProperty =
            DependencyProperty.Register("IsBold", typeof(bool), typeof(FontContentItem), new UIPropertyMetadata());

        public static readonly DependencyProperty IsItalicProperty =
            DependencyProperty.Register("IsItalic", typeof(bool), typeof(FontContentItem), new UIPropertyMetadata());

        public static readonly DependencyProperty IsUnderlinedProperty =
            DependencyProperty.Register("IsUnderlined", typeof(bool), typeof(FontContentItem), new UIPropertyMetadata(false));

        /// <summary>
        /// The three visibility flags default to true, so all style options show unless a caller
        /// turns one off.
        /// </summary>
        public static readonly DependencyProperty IsBoldVisibleProperty =
            DependencyProperty.Register("IsBoldVisible", typeof(bool), typeof(FontContentItem), new UIPropertyMetadata(true));

        public static readonly DependencyProperty IsItalicVisibleProperty =
            DependencyProperty.Register("IsItalicVisible", typeof(bool), typeof(FontContentItem), new UIPropertyMetadata(true));

        public static readonly DependencyProperty IsUnderlinedVisibleProperty =
            DependencyProperty.Register("IsUnderlinedVisible", typeof(bool), typeof(FontContentItem), new UIPropertyMetadata(true));

        /// <summary>
        /// Returns null until a family is set, since the metadata gives no default.
        /// </summary>
        public FontFamily FontFamily
        {
            get { return (FontFamily)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        public object FontFamilies
        {
            get { return GetValue(FontFamiliesProperty); }
            set { SetValue(FontFamiliesProperty, value); }
        }

        public bool IsBold
        {
            get { return (bool)GetValue(IsBoldProperty); }
            set { SetValue(IsBoldProperty, value); }
        }

        public bool IsItalic
        {
            get { return (bool)GetValue(IsItalicProperty); }
            set { SetValue(IsItalicProperty, value); }
        }

        public bool IsUnderlined
        {
            get { return (bool)GetValue(IsUnderlinedProperty); }
            set { SetValue(IsUnderlinedProperty, value); }
        }

        public bool IsBoldVisible
        {
            get { return (bool)GetValue(IsBoldVisibleProperty); }
            set { SetValue(IsBoldVisibleProperty, value); }
        }

        public bool IsItalicVisible
        {
            get { return (bool)GetValue(IsItalicVisibleProperty); }
            set { SetValue(IsItalicVisibleProperty, value); }
        }

        public bool IsUnderlinedVisible
        {
            get { return (bool)GetValue(IsUnderlinedVisibleProperty); }
            set { SetValue(IsUnderlinedVisibleProperty, value); }
        }
    }
}
