/*
 * Holds the settings used to label point features: the source field, the technique, the count, the
 * weight, the placement priority, the scale limits, the offset and the symbol. Every setter except
 * NoDataValue's stores its value first and then raises PropertyChanged with the matching name
 * constant, so a handler reading the property sees the new value.
 */
using System;
using System.ComponentModel;

using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Renderer
{
    public class PointLabelRenderer : IPointLabelRenderer
    {
        /// <summary>
        /// These strings are passed to PropertyChanged, and each equals the name of the property it
        /// announces, so a handler can compare args.PropertyName against them, for example MinScale
        /// against MINSCALE.
        /// </summary>
        public static string LABELTECHNIQUE = "LabelTechnique";
        public static string LABELCOUNT = "LabelCount";
        public static string WEIGHT = "Weight";
        /// <summary>
        /// Unlike the constants around it, this name is an instance field, so it is read through a
        /// renderer object rather than through the class.
        /// </summary>
        public string FIELD = "Field";
        public static string MAXSCALE = "MaxScale";
        public static string MINSCALE = "MinScale";
        public static string OFFSET = "Offset";
        public static string SYMBOL = "Symbol";
        public static string POINTPLACEMENTPRIORITY = "PointPlacementPriority";

        private ISymbol _symbol;
        private IField _field;
        private LabelWhat _labelWhat;
        /// <summary>
        /// A new renderer starts with HIGH weight, a LabelCount of -1 and CENTERRIGHT placement
        /// until these are set.
        /// </summary>
        private LabelWeight _weight = LabelWeight.HIGH;
        private int _labelCount = -1;
        /// <summary>
        /// These start at 0, and no setter checks that MinScale and MaxScale stay in any order
        /// relative to each other.
        /// </summary>
        private double _minscale;
        private double _maxscale;
        private double _offset;
        private PointPlacement _placement = PointPlacement.CENTERRIGHT;

        public PointLabelRenderer()
        {

        }
        public IField Field
        {
            get { return _field; }
            set 
            { 
                _field = value;
                NotifyPropertyChanged(FIELD);
            }


        }

        public LabelWhat LabelTechnique
        {
            get { return _labelWhat; }
            set
            {
                _labelWhat = value;
                NotifyPropertyChanged(LABELTECHNIQUE);
            }
        }

        public int LabelCount
        {
            get { return _labelCount; }
            set
            {
                _labelCount = value;
                NotifyPropertyChanged(LABELCOUNT);
            }
        }

        public LabelWeight Weight
        {
            get { return _weight; }
            set
            {
                _weight = value;
                NotifyPropertyChanged(WEIGHT);
            }
        }

        public double MaxScale
        {
            get { return _maxscale; }
            set
            {
                _maxscale = value;
                NotifyPropertyChanged(MAXSCALE);
            }
        }

        public double MinScale
        {
            get { return _minscale; }
            set
            {
                _minscale = value;
                NotifyPropertyChanged(MINSCALE);
            }
        }

        public double Offset
        {
            get { return _offset; }
            set
            {
                _offset = value;
                NotifyPropertyChanged(OFFSET);
            }
        }

        public ISymbol Symbol 
        {
            get { return _symbol; }
            set
            {
                _symbol = value;
                NotifyPropertyChanged(SYMBOL);
            }
        }

        public PointPlacement PointPlacementPriority
        {
            get { return _placement; }
            set
            {
                _placement = value;
                NotifyPropertyChanged(POINTPLACEMENTPRIORITY);
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises only when a handler is attached, and fires on each assignment even if the stored
        /// value did not change.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        private object _noDataValue;

        /// <summary>
        /// Unlike every other property here, assigning this one raises no PropertyChanged
        /// notification.
        /// </summary>
        public object NoDataValue
        {
            get { return _noDataValue; }
            set { _noDataValue = value; }
        }
    }
}
