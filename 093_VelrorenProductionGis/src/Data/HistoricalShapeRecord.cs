using System;


namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Shape Record.
    /// </summary>
    public class HistoricalShapeRecord : ShapeRecord, IHistoricalShapeRecord
    {

        #region >> Class Level Variables <<
        /// <summary>
        /// Historical field that links to the collection of historical data that includes different time series.        
        /// </summary>
        IField _historicalField = null;

        /// <summary>
        /// Flag to indicate that the HistoricalField has timeperiod instead of string.
        /// </summary>
        bool _historicalDate;

        /// <summary>
        /// Value of the historical date.
        /// </summary>
        string _historicalValue;
        #endregion << Class Level Variables >>

        #region << Constructor >>
        /// <summary>
        /// Historical Shape Record constructor.
        /// </summary>
        /// <param name="historicField"></param>
        public HistoricalShapeRecord(IField historicField):base()
        {
            // A DATE field makes HistoricalByDate true. A null field is accepted here, but
            // AddField and SetValue then throw.
            _historicalField = historicField;
            if (_historicalField != null)
            {
                if (_historicalField.Type == FieldType.DATE)
                {
                    _historicalDate = true;
                }
            }            
        }
        #endregion

        #region << IHistoricalShapeRecord Members >>

        /// <summary>
        /// Add field. The historical field must be set.
        /// </summary>
        /// <param name="field"></param>
        public  void AddField(IField field)
        {
            // Every field add requires the historical field to be set first.
            if (_historicalField == null)
            {
                throw new Exception("HistoricalShapeRecord:AddField --> Historical field is missing");
            }

            // The field is IField, so this reaches Record.AddField and not ShapeRecord's Field
            // overload, and no shape field is tracked.
            base.AddField(field);
        }
      

        /// <summary>
        /// Set the value.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="value"></param>
        public  void SetValue(IField field, Object value)
        {
            // Every set requires the historical field to be set first.
            if (_historicalField == null)
            {
                throw new Exception("HistoricalShapeRecord:AddField --> Historical field is missing");
            }


            // Everythings goes on top of the existing Shape Record.
            base.SetValue(field, value);            

            // Record this change.
            if (field.Equals(_historicalField))
            {
                // The value is kept as text. A null value becomes an empty string.
                _historicalValue = Convert.ToString(value);
            }
        }

        /// <summary>
        /// Historical Field.
        /// </summary>
        public IField HistoricalField
        {
            get
            {
                return _historicalField;
            }
            set
            {
                _historicalField = value;
                // A null value throws here. Once the flag is true, assigning a non-date field does
                // not clear it.
                if (_historicalField.Type == FieldType.DATE)
                {
                    _historicalDate = true;
                }
            }
        }

        /// <summary>
        /// Date historical.
        /// </summary>
        public bool HistoricalByDate
        {
            get { return _historicalDate; }            
        }

        /// <summary>
        /// Historical value.
        /// </summary>
        public string HistoricalValue
        {
            get
            {
                // This stays null until the historical field's value is set through this class.
                return _historicalValue;
            }
        }
        #endregion << IHistoricalRecord Members >>
    }
}
