/*
 * Holds the settings used to label line features and raises PropertyChanged whenever one is
 * assigned. Each setter stores its value and notifies without comparing it to the old one, so
 * assigning the same value again still raises an event. NoDataValue is the one property that is
 * stored silently. Clone copies every setting into a new instance through the same setters. The
 * symbol is duplicated through its own Clone, while every other value is assigned as it is.
 */
using System;
using System.ComponentModel;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Renderer
{
    public class LineLabelRenderer : ILineLabelRenderer

    {
        #region Variables
        /// <summary>
        /// Until they are set, labels use HIGH weight and ABOVEBEFORE placement.
        /// </summary>
        private LabelWeight _weight = LabelWeight.HIGH;
        private LinePlacement _placement = LinePlacement.ABOVEBEFORE;
        private ISymbol _symbol;
        private IField _field;
        private LabelWhat _labelWhat;
        /// <summary>
        /// Both scales start at 0, and nothing here checks that MinScale and MaxScale are ordered
        /// or non-negative.
        /// </summary>
        private double _minscale;
        private double _maxscale;
        private double _offset;
        private int _labelCount = -1; //Default == NoLimit
        private object _noDataValue;
        /// <summary>
        /// Unlike the static names below, this is an instance field; its value is the property name
        /// sent when Field changes.
        /// </summary>
        public String FIELD = "Field";
        #endregion

        #region Names
        /// <summary>
        /// Passed as PropertyChangedEventArgs names, so listeners can tell which setting changed;
        /// each matches its property's name.
        /// </summary>
        public static string LABELTECHNIQUE = "LabelTechnique";
        public static string LABELCOUNT = "LabelCount";
        public static string WEIGHT = "Weight";
        public static string MAXSCALE = "MaxScale";
        public static string MINSCALE = "MinScale";
        public static string OFFSET = "Offset";
        public static string SYMBOL = "Symbol";
        public static string LINEPLACEMENTPRIORITY = "LinePlacementPriority";

        #endregion




        public LineLabelRenderer() { }

        #region ILabelProperties Members

        public IField Field
        {
            get
            {
                return _field;
            }
            set
            {
                _field = value;
                this.NotifyPropertyChanged(FIELD);
            }
        }

        public LabelWhat LabelTechnique
        {
            get
            {
                return _labelWhat;
            }
            set
            {
                _labelWhat = value;
                this.NotifyPropertyChanged(LABELTECHNIQUE);
            }
        }

        public int LabelCount
        {
            get
            {
                return _labelCount;
            }
            set
            {
                // No range check is made, so any int is kept, including 0 or values below -1.
                _labelCount = value;
                NotifyPropertyChanged(LABELCOUNT);
            }
        }

        public LabelWeight Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                _weight = value;
                NotifyPropertyChanged(WEIGHT);
            }
        }

        public double MaxScale
        {
            get
            {
                return _maxscale;
            }
            set
            {
                _maxscale = value;
                NotifyPropertyChanged(MAXSCALE);
            }
        }

        public double MinScale
        {
            get
            {
                return _minscale;
            }
            set
            {
                _minscale = value;
                NotifyPropertyChanged(MINSCALE);
            }
        }

        public double Offset
        {
            get
            {
                return _offset;
            }
            set
            {
                _offset = value;
                NotifyPropertyChanged(OFFSET);
            }
        }

        public ISymbol Symbol
        {
            get
            {
                return _symbol;
            }
            set
            {
                _symbol = value;
                NotifyPropertyChanged(SYMBOL);
            }
        }

        public LinePlacement LinePlacementPriority
        {
            get
            {
                return _placement;
            }
            set
            {
                _placement = value;
                NotifyPropertyChanged(LINEPLACEMENTPRIORITY);
            }
        }
        public object NoDataValue
        {
            get
            {
                return _noDataValue;
            }
            // Unlike every other setter, this raises no PropertyChanged, so listeners are not told
            // when the no-data value changes.
            set
            {
                _noDataValue = value;
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        private void NotifyPropertyChanged(String info)
        {
            // Handlers run synchronously on whichever thread called the setter; unlike the menu
            // item, there is no dispatcher marshalling.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #region IClonable Members

        public object Clone()
        {
            // The fresh instance has no subscribers yet, so the setter calls below notify nobody.
            LineLabelRenderer renderer = new LineLabelRenderer();
            // Field and NoDataValue are reused as the same references the original holds.
            renderer.Field = this.Field;
            renderer.LabelTechnique = this.LabelTechnique;
            renderer.LinePlacementPriority = this.LinePlacementPriority;
            renderer.MaxScale = this.MaxScale;
            renderer.MinScale = this.MinScale;
            renderer.Offset = this.Offset;
            // The copy gets whatever the symbol's own Clone returns, cast to ISymbol; a null
            // symbol, or a clone result that is not an ISymbol, leaves the copy's Symbol null.
            renderer.Symbol = this.Symbol != null ? this.Symbol.Clone() as ISymbol : null;
            renderer.Weight = this.Weight;
            renderer.LabelCount = this.LabelCount;
            renderer.NoDataValue = this.NoDataValue;
            return renderer;
        }
 

        #endregion
    }
}
