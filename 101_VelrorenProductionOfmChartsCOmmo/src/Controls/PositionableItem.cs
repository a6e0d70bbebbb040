using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.Controls
{
    /// <summary>
    /// Abstract class providing basic interface and properties which all moveable objects over the data chart should conform to.
    /// </summary>
    public abstract class PositionableItem : ViewModelBase, IPositionableItem, IDisposable
    {
        /// <summary>
        /// The model behind this view model.
        /// </summary>
        protected internal IChartBox Model;

        #region Backing fields

        /// <summary>
        /// This is the object which binding resolution should be done against
        /// </summary>
        private FrameworkElement dataChartBackingField;

        /// <summary>
        /// The smallest width in pixel an item can be scaled to
        /// </summary>
        private const double MinItemSize = 20;

        #endregion

        #region Implemented interface

        /// <summary>
        /// All pixel conversions read this element's ActualWidth and ActualHeight, so it must be
        /// set before X, Y or any conversion is used. The old element is unsubscribed first so that
        /// only the current element's SizeChanged reaches this item.
        /// </summary>
        public FrameworkElement PositionableElement
        {
            get
            {
                return this.dataChartBackingField;
            }
            set
            {
                if (this.dataChartBackingField != null)
                {
                    this.dataChartBackingField.SizeChanged -= this.DataChartBackingFieldOnSizeChanged;
                }
                this.dataChartBackingField = value;
                if (this.dataChartBackingField != null)
                {
                    this.dataChartBackingField.SizeChanged += this.DataChartBackingFieldOnSizeChanged;
                }
                
            }
        }

        private void DataChartBackingFieldOnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            SizeChanged(e);
            Update();
        }

        public ICommand SaveCommand { get; protected set; }
        public ICommand EditCommand { get; protected set; }
        public ICommand SelectCommand { get; protected set; }
        #endregion

        #region Percentage to pixel conversion

        ///// <summary>
        ///// The X coordinate of this positionable item
        ///// </summary>
        public double X
        {
            get
            {
                return XAxisPercentToPixel(this.PercentageX);
            }
        }
        /// <summary>
        /// The X2 coordinate of this positionable item
        /// </summary>
        public double X2
        {
            get { return XAxisPercentToPixel(this.PercentageX2); }
        }

        /// <summary>
        /// The Y coordinate of this positionable item
        /// </summary>
        public double Y
        {
            get
            {
                return YAxisPercentToPixel(this.PercentageY);
            }
        }
        /// <summary>
        /// The Y2 coordinate of this positionable item
        /// </summary>
        public double Y2
        {
            get { return YAxisPercentToPixel(this.PercentageY2); }        
        }

        public double GetContainerHeight()
        {
            return PositionableElement.ActualHeight;
        }

        public double GetContainerWidth()
        {
            return PositionableElement.ActualWidth;
        }

        /// <summary>
        /// Returns the label settings of the first straight numeric axis, or null when the element
        /// is not a XamDataChart or has no such axis.
        /// </summary>
        public AxisLabelSettings GetXAxisLabelSettings()
        {
            var dataChart = this.PositionableElement as XamDataChart;
            var axis = dataChart?.Axes.OfType<StraightNumericAxisBase>().FirstOrDefault();
            return axis?.LabelSettings;
        }
        #endregion
        #region Model forwarding properties

        /// <summary>
        /// Setting PercentageX or PercentageY raises a change for X or Y only. The X2 and Y2
        /// setters raise nothing, so callers run Update after changing them.
        /// </summary>
        protected internal double PercentageX
        {
            get { return Model.PercentageX; }
            set
            {
                this.Model.PercentageX = value;
                this.OnPropertyChanged("X");
            }
        }
        protected internal double PercentageX2
        {
            get { return Model.PercentageX2; }
            set
            {
                this.Model.PercentageX2 = value;
            }
        }
        protected internal double PercentageY
        {
            get { return Model.PercentageY; }
            set
            {
                this.Model.PercentageY = value;
                this.OnPropertyChanged("Y");
            }
        }
        protected internal double PercentageY2
        {
            get { return Model.PercentageY2; }
            set
            {
                this.Model.PercentageY2 = value;
            }
        }
        /// <summary>
        /// This property represents the visibility of the editable item.
        /// </summary>
        public bool IsVisible
        {
            get { return Model.IsVisible; }
            set
            {
                this.Model.IsVisible = value;
                this.OnPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// The displayed pixel width of this item
        /// </summary>
        public double DisplayWidth
        {
            // Takes the smaller of the stored width and the width implied by the stored height
            // divided by Ratio, which keeps the aspect ratio. With a 400x200 container, an X span
            // of 0.25 (100 px), a Y span of 0.5 (100 px) and Ratio 2, the width is min(100, 50) =
            // 50.
            get
            {
                var widthByX = XAxisPercentToPixel(PercentageX2 - PercentageX);
                var widthByY = YAxisPercentToPixel(PercentageY2 - PercentageY) / Ratio;
                return Math.Min(widthByX, widthByY);
            }
        }
        /// <summary>
        /// The displayed pixel height of this item
        /// </summary>
        public double DisplayHeight
        {
            // Same rule as DisplayWidth. In that example the height is min(100, 100 * 2) = 100,
            // giving a 50x100 item.
            get
            {
                var heightByY = YAxisPercentToPixel(PercentageY2 - PercentageY);
                var heightByX =XAxisPercentToPixel(PercentageX2 - PercentageX) * Ratio;
                return Math.Min(heightByY, heightByX);
            }
        }
        /// <summary>
        /// Whether this item is editable or not
        /// </summary>
        public bool CanEdit { get { return GetValue<bool>(); } set { SetValue(value); OnPropertyChanged("CanEdit"); } }
        /// <summary>
        /// Whether this item is in edit mode
        /// </summary>
        public bool IsEditing
        {
            // Reads false whenever CanEdit is false, whatever value is stored.
            get
            {
                if (!CanEdit)
                {
                    return false;
                }
                return GetValue<bool>("IsEditing");
            }
            set
            {
                SetValue(value, "IsEditing");
                OnPropertyChanged("IsEditing");
            }
        }
        /// <summary>
        /// Whether this item is selected
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return GetValue<bool>("IsSelected");
            }

            set
            {
                SetValue(value, "IsSelected");
                OnPropertyChanged("IsSelected");
            }
        }
        /// <summary>
        /// The ratio of height and width. ( height : width = ratio : 1 )
        /// </summary>
        public double Ratio { get { return Model.Ratio; } set { Model.Ratio = value; OnPropertyChanged("Ratio"); ; } }
        #endregion

        /// <summary>
        /// Returns the underlying model as an object
        /// </summary>
        /// <returns>The underlying model</returns>
        public object GetModel()
        {
            return Model;
        }

        /// <summary>
        /// Resets the position of this item to a new value
        /// </summary>
        /// <param name="x">The new X coordinate in pixel</param>
        /// <param name="y">The new Y coordinate in pixel</param>
        public void ResetTo(double x, double y)
        {
            // Only the start corner moves. X2 and Y2 keep their fractions, so the size changes.
            PercentageX = PixelToXAxisPercent(x);
            PercentageY = PixelToYAxisPercent(y);
            Update();
        }
        /// <summary>
        /// Moves the starting x and y coordinates of this item to the given values
        /// </summary>
        /// <param name="x">The new X coordinate in pixel</param>
        /// <param name="y">The new Y coordinate in pixel</param>
        public void MoveTo(double x, double y)
        {
            // A y of zero or less is ignored, so the item is never placed at or above the top
            // edge.
            if (y <= 0)
            {
                return;
            }
            // The pixel size is captured before the start corner changes. Every result is clamped
            // to [0, 1], so an end that passes the container edge is pinned there and the item
            // shrinks.
            var width = X2 - X;
            var height = Y2 - Y;
            PercentageX = PixelToXAxisPercent(x);
            PercentageX2 = PixelToXAxisPercent(x + width);
            PercentageY = PixelToYAxisPercent(y);
            PercentageY2 = PixelToYAxisPercent(y + height);
            
            Update();
        }
        /// <summary>
        /// Scale this item with respect to its starting coordinates whilst compensating for the changes
        /// of the pixel difference given.
        /// </summary>
        /// <param name="pixelShift">The pixel change of the width</param>
        public void ScaleRight(double pixelShift)
        {
            var realPixelShift = pixelShift;

            // The new right edge is X + max(20, max(20, current width) + shift). For X = 100, width 80 and
            // shift 10, the right edge is 190. The height is then derived from the width that
            // survived clamping, times Ratio.
            var x2 = X + Math.Max(MinItemSize, MinWidth + realPixelShift);
            PercentageX2 = PixelToXAxisPercent(x2);
            var realWidth = XAxisPercentToPixel(PercentageX2 - PercentageX);
            PercentageY2 = PixelToYAxisPercent(Y + realWidth * Ratio);
            Update();
        }
        /// <summary>
        /// Scale this item with respect to its starting coordinates whilst compensating for the changes
        /// of the pixel difference given.
        /// </summary>
        /// <param name="pixelShift">The pixel change of the width</param>
        public void ScaleLeft(double pixelShift)
        {
            var realPixelShift = pixelShift;
            // The left edge is clamped at 0 and kept at least MinItemSize left of the right edge.
            // The top stays fixed and the bottom is recomputed from the new width and Ratio.
            var x = Math.Max(Math.Min(this.X + realPixelShift, this.X2 - MinItemSize), 0);
            PercentageX = PixelToXAxisPercent(x);
            var realWidth = XAxisPercentToPixel(PercentageX2 - PercentageX);
            PercentageY2 = PixelToYAxisPercent(Y + realWidth * Ratio);
            Update();
        }
        /// <summary>
        /// The current pixel width, never less than MinItemSize.
        /// </summary>
        private double MinWidth
        {
            get
            {
                return Math.Max(MinItemSize, this.X2 - this.X);
            }
        }

        public void Update()
        {
            this.OnPropertyChanged("X");
            this.OnPropertyChanged("Y");

            this.OnPropertyChanged("DisplayWidth");
            this.OnPropertyChanged("DisplayHeight");
        }

        protected PositionableItem()
        {
            // New items start in edit mode, but IsEditing still reads false until CanEdit is set.
            IsEditing = true;
            SaveCommand = new RelayCommand(x => { IsEditing = false;});
            EditCommand = new RelayCommand(x => { IsEditing = true; });
            SelectCommand = new RelayCommand(x =>  { IsSelected = true; });
        }
        public void SizeChanged(SizeChangedEventArgs e)
        {
            Update();
        }

        #region Conversion of percentages behind the scene

        /// <summary>
        /// Convert a percent wise X position to a pixelwise position
        /// </summary>
        /// <param name="percent">The percent to convert</param>
        public double XAxisPercentToPixel(double percent)
        {
            return percent * GetContainerWidth();

        }
        /// <summary>
        /// Convert a percent wise Y position to a pixelwise position
        /// </summary>
        /// <param name="percent">The percent to convert</param>
        public double YAxisPercentToPixel(double percent)
        {
            return percent * GetContainerHeight();
        }
        /// <summary>
        /// Convert the absolute pixel position to a percent wise X position
        /// </summary>
        /// <param name="pixel">The pixel to convert</param>
        public double PixelToXAxisPercent(double pixel)
        {
            //get width of the data chart
            var containerSize = GetContainerWidth();
           
            // The result is clamped to [0, 1]. For example, 150 px of a 600 px container gives
            // 0.25, and 700 px gives 1.
            var scaleX = pixel / containerSize;

            return Math.Max(0, Math.Min(1, scaleX));
        }

        /// <summary>
        /// Convert the absolute pixel position to a percent wise Y position
        /// </summary>
        /// <param name="pixel">The pixel to convert</param>
        public double PixelToYAxisPercent(double pixel)
        {
            var containerSize = GetContainerHeight();
            var scaleY = pixel / containerSize;
            return Math.Max(0, Math.Min(1, scaleY));
        }
        #endregion
        /// <summary>
        /// Handles the disposal of this item ( in particular, bindings ) 
        /// </summary>
        public void Dispose()
        {
            // Only the size handler is detached. The model and its fractions are left untouched.
            if (dataChartBackingField != null)
            {
                dataChartBackingField.SizeChanged -= this.DataChartBackingFieldOnSizeChanged;
            }
        }
    }
}
