using System.Windows;

namespace Velroren.Production.Engineering.UI.Primitives
{
    /// <summary>
    /// Primitive unit to define a range value.
    /// </summary>
    public class RangeContentItem : ValueContentItem
    {
        /// <summary>
        /// Identifies the <see cref="Minimum"/>.  The default value is 0.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(int), typeof(RangeContentItem), new UIPropertyMetadata(0));

        /// <summary>
        /// The minimum value.
        /// </summary>
        public int Minimum
        {
            // Minimum, Maximum and Value are separate properties with no coercion or validation
            // callbacks. Nothing here keeps Value inside the range or Minimum below Maximum.
            get { return (int)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Maximum"/>.  The default value is 100.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(int), typeof(RangeContentItem), new UIPropertyMetadata(100));

        /// <summary>
        /// The maximum value.
        /// </summary>
        public int Maximum
        {
            get { return (int)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Value"/>.  The default value is 0.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(int), typeof(RangeContentItem), new UIPropertyMetadata(0));

        /// <summary>
        /// The actual value of the Range.
        /// </summary>
        public int Value
        {
            // Value starts at 0, the same as the default Minimum. If Minimum is raised and Value
            // is never set, Value sits below the range.
            get { return (int)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
