/*
 * Stores the settings for drawing stacked labels on point features: the symbol, the fields to
 * label with, the labelling technique, the scale limits, the offset, the weight and the placement.
 * It does no drawing and no validation itself. Every property only reads or writes its backing
 * field, so callers must supply values that make sense together.
 */
using System.Collections.Generic;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Renderer
{
    public class PointStackedLabelRenderer : IPointStackedLabelRenderer
    {
        #region private Fields
        private ISymbol _symbol;
        /// <summary>
        /// Stays null until Fields is assigned, because no list is created here.
        /// </summary>
        private List<IField> _fields;
        private LabelWhat _labelWhat;
        /// <summary>
        /// Both scales and the offset start at zero, and nothing checks that MinScale and MaxScale
        /// are in any order.
        /// </summary>
        private double _minscale;
        private double _maxscale;
        private double _offset;
        private LabelWeight _weight = LabelWeight.HIGH;
        private PointPlacement _placement = PointPlacement.CENTERRIGHT;
        /// <summary>
        /// Any value assigned through LabelCount is stored as given; this class does not enforce
        /// the limit.
        /// </summary>
        private int _labelCount = -1; // no limit, display all labels.
        #endregion
        #region IPointStackedLabelRenderer Members

        /// <summary>
        /// Leaves every default in place: high weight, centre-right placement and an unlimited
        /// label count.
        /// </summary>
        public PointStackedLabelRenderer()
        { }

        public List<Data.IField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        public int LabelCount
        {
            get { return _labelCount; }
            set { _labelCount = value; }
        }

        public LabelWhat LabelTechnique
        {
            get { return _labelWhat; }
            set { _labelWhat = value; }
        }

        public LabelWeight Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        #endregion

        #region IBasicLabelRenderer Members

        public double MaxScale
        {
            get { return _maxscale; }
            set { _maxscale = value; }
        }

        public double MinScale
        {
            get { return _minscale; }
            set { _minscale = value; }
        }

        public double Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        #endregion

        #region IBasicRenderer Members

        public ISymbol Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        #endregion

        #region ILabelProperties Members


        public PointPlacement PointPlacementPriority
        {
            get { return _placement; }
            set { _placement = value; }
        }

        #endregion
    }
}
