/*
 * Wraps the value of one grid cell together with its display brush and font. The value is stored
 * as a double, a string or a nullable DateTime, and DataType records which one. Each public
 * constructor chains to the protected one, which hooks the column view model's PropertyChanged.
 * Changes to the column's background colour or default-colour flag then update the brushes and
 * raise CurrentBrush for bindings. The Column setter moves that subscription when the column
 * changes, and Dispose clears Column so the cell stops listening to a column that may outlive it.
 */
namespace Velroren.Production.Ofm.Charts.Report.Model
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Media;

    using Velroren.Production.Ofm.Common.Annotations;

    using Charts.Report.ViewModel;

    using Velroren.Production.Ofm.Api;
    using Velroren.Production.Ofm.Common.Models;

    public class CellData : INotifyPropertyChanged, System.IDisposable
    {
        private SolidColorBrush highlightBrushBackingField;
        /// <summary>
        /// When true, CurrentBrush returns defaultBrush instead of customBrush;
        /// ColumnModelOnPropertyChanged keeps it in step with the column's own IsDefaultColor.
        /// </summary>
        internal bool IsDefaultColor;
        private readonly SolidColorBrush defaultBrush;
        private SolidColorBrush customBrush;
        private OfmFont fontBackingField;
        private GridColumnBaseViewModel columnModelBackingField;

        protected CellData(GridColumnBaseViewModel column,
                            SolidColorBrush customColumnBrush, 
                            bool isDefaultColor, 
                            SolidColorBrush defaultBrush, 
                            OfmFont font)
        {
            // Subscribes through the field rather than the Column setter, so no "Column" change is
            // raised during construction; the later Column assignment in the numeric constructor
            // then finds the same reference and returns early, so the handler is not attached
            // twice.
            this.columnModelBackingField = column;
            if (this.columnModelBackingField != null)
            {
                this.columnModelBackingField.PropertyChanged += this.ColumnModelOnPropertyChanged;
            }

            this.IsDefaultColor = isDefaultColor;
            this.customBrush = customColumnBrush;
            this.defaultBrush = defaultBrush;
            this.fontBackingField = font;
            // Non-string cells keep an empty StringValue rather than null.
            this.StringValue = string.Empty;
        }

        public CellData(GridColumnBaseViewModel column,
                        SolidColorBrush customColumnBrush, 
                        bool isDateTypeColumn, 
                        bool isDefaultColor, 
                        double value, 
                        SolidColorBrush defaultBrush, 
                        OfmFont font)
            : this(column, customColumnBrush, isDefaultColor, defaultBrush, font)
        {
            this.Column = column;
            if (isDateTypeColumn)
            {
                // NaN marks a missing date, so the cell holds null instead of a converted value.
                if (double.IsNaN(value))
                {
                    this.DateTimeValue = null;
                }
                else
                {
                    try
                    {
                        // Values below 100000 are read as OLE Automation dates, e.g. 45000.5 is a
                        // day count plus half a day, so it converts to noon; values of 100000 or
                        // more go to DateUtilities.OfmDateToDateTime instead.
                        this.DateTimeValue = value < 100000 ? System.DateTime.FromOADate(value) : DateUtilities.OfmDateToDateTime(value);
                    }
                    catch(System.Exception)
                    {
                        // Any conversion failure, such as a value outside the range FromOADate
                        // accepts, leaves the date null instead of letting the constructor throw.
                        this.DateTimeValue = null;
                    }
                }

                this.DataType = typeof(System.DateTime);
            }
            else
            {
                // DataValue is set only here; date cells leave it at 0.
                this.DataValue = value;
                this.DataType = typeof(double);                
            }

            this.StringValue = string.Empty;
        }

        public CellData(GridColumnBaseViewModel column,
                        SolidColorBrush customColumnBrush, 
                        bool isDefaultColor, 
                        string value, 
                        SolidColorBrush defaultBrush, 
                        OfmFont font)
            : this(column, customColumnBrush, isDefaultColor, defaultBrush, font)
        {
            // A null string is normalised to empty so readers never see null.
            this.StringValue = value ?? string.Empty;
            this.DataType = typeof(string);
        }

        public CellData(GridColumnBaseViewModel column, 
                        SolidColorBrush customColumnBrush, 
                        bool isDefaultColor, 
                        System.DateTime value, 
                        SolidColorBrush defaultBrush, 
                        OfmFont font)
            : this(column, customColumnBrush, isDefaultColor, defaultBrush, font)
        {
            this.DateTimeValue = value;
            this.DataType = typeof(System.DateTime);
            this.StringValue = string.Empty;
        }

        public GridColumnBaseViewModel Column
        {
            get { return this.columnModelBackingField; }
            private set
            {
                // The early return stops the handler being attached twice to the same column and
                // suppresses a redundant notification; it also makes a second Dispose do nothing.
                if (ReferenceEquals(this.columnModelBackingField, value))
                {
                    return;
                }

                if (this.columnModelBackingField != null)
                {
                    // Detaching from the old column first stops it from updating this cell and
                    // from keeping it reachable through its event.
                    this.columnModelBackingField.PropertyChanged -= this.ColumnModelOnPropertyChanged;
                }

                this.columnModelBackingField = value;

                if (this.columnModelBackingField != null)
                {
                    this.columnModelBackingField.PropertyChanged += this.ColumnModelOnPropertyChanged;
                }

                this.OnPropertyChanged("Column");
            }
        }

        /// <summary>
        /// Reacts only to the two column properties that affect CurrentBrush, and raises
        /// CurrentBrush only when the cell's own state actually changed.
        /// </summary>
        private void ColumnModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var gridColumnBaseViewModel = sender as GridColumnBaseViewModel;
            if (gridColumnBaseViewModel == null)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case "BackgroundColor" :
                    // A cell created without a custom brush never picks up the column's background
                    // brush.
                    if (this.customBrush == null)
                    {
                        return;
                    }

                    // Reads the brush from Column rather than the sender, and compares colours, so
                    // a new brush object with the same colour causes no update.
                    if (this.customBrush.Color == this.Column.BackgroundBrush.Color)
                    {
                        return;
                    }

                    // Keeps a reference to the column's brush object itself rather than a copy of
                    // its colour.
                    this.customBrush = this.Column.BackgroundBrush;
                    this.OnPropertyChanged("CurrentBrush");
                    break;
                case "IsDefaultColor" :
                    if (this.IsDefaultColor == gridColumnBaseViewModel.IsDefaultColor)
                    {
                        return;
                    }

                    this.IsDefaultColor = gridColumnBaseViewModel.IsDefaultColor;
                    this.OnPropertyChanged("CurrentBrush");
                    break;
            }
        }

        public double DataValue { get; set; }
        
        public string StringValue { get; set; }
        
        public System.DateTime? DateTimeValue { get; set; }
        
        public System.Type DataType { get; set; }
        
        public int ColumnIndex { get; set; }

        public SolidColorBrush HighlightBrush
        {
            get { return this.highlightBrushBackingField; }
            set
            {
                // Raises HighlightBrush on every assignment, even when the same brush is set
                // again.
                this.highlightBrushBackingField = value;
                this.OnPropertyChanged("HighlightBrush");
            }
        }

        public SolidColorBrush CurrentBrush
        {
            get
            {
                // Computed on each read with no backing field, so its changes are announced only
                // from ColumnModelOnPropertyChanged.
                return !IsDefaultColor ? this.customBrush : this.defaultBrush;
            }
        }

        public OfmFont CurrentFont
        {
            get
            {
                return this.fontBackingField;
            }
            set
            {
                this.fontBackingField = value;
                this.OnPropertyChanged("CurrentFont");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            // Going through the setter unsubscribes from the column and raises a "Column" change.
            this.Column = null;
        }
    }
}
