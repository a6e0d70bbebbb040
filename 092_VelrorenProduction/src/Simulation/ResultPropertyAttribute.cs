using System;

namespace Velroren.Production.Simulation
{
    /// <summary>
    /// This property can be used to map between a result properties and the engine properties.
    /// The property can be defined on any equipment object in the nodecomponent, or entire object class.
    /// For eg., Transient Settle pressure need to be shown in bar but engine result is always returned in Pascal.
    /// If Actual Property Name is not given, it will assumed that the property name matches.
    /// If Unit Measurement is not given, it will get the default/profile settings.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class ResultPropertyAttribute : Attribute
    {
        #region Constructos

        /// <summary>
        /// Constructor which takes the engine property name and the unit measurement.
        /// </summary>
        /// <param name="_enginePropertyName">Name of the property in the engine results</param>
        /// <param name="_unitMeasurement">Unit measurement of the result</param>
        public ResultPropertyAttribute(string _enginePropertyName, string _unitMeasurement = null)
        {
            // Stores the engine-side name so that a result property with a different display name
            // can still be mapped.
            actualPropertyName = _enginePropertyName;
            // A null unit falls back to the default or profile settings, as the summary describes.
            unitMeasurement = _unitMeasurement;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>

        public ResultPropertyAttribute()
        {

        }
        #endregion

        #region Properties

        /// <summary>
        /// Null means the engine property name is the same as the result property name.
        /// </summary>
        string actualPropertyName;

        /// <summary>
        /// Null means the default or profile unit is used.
        /// </summary>
        string unitMeasurement;

        public string ActualPropertyName
        {
            get
            {
                return actualPropertyName;
            }
            set
            {
                this.actualPropertyName = value;
            }
        }

        public string UnitMeasurement
        {
            get
            {
                return unitMeasurement;
            }
            set
            {
                this.unitMeasurement = value;
            }
        }



        #endregion
    }
}
