/*
 * Exposes one survey point as a facade over an IImplWaterTempVelocitySurveyPoint: elevation,
 * temperature, current velocity and a link back to its owning WaterTempVelocitySurvey. Every
 * setter calls Util.WriteAccess and then writes straight through to the implementation.
 * FacadeAccessor.Host.Admin converts the parent link between facade and implementation forms.
 * Name-keyed getter and setter tables cover Elevation, Temperature, CurrentVelocity and the parent
 * link, plus a read-only DurableId entry, so generic code can read and write values by name.
 * Equality goes through OperatorEqualEqualHelper and hashing through DurableId, as in the survey
 * class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

/// <summary>
/// Implementation for the ModelItem/WaterTempVelocitySurveyPoint
/// </summary>
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// WaterTemperatureSurveyPoint represent a temperature measurement from a
    ///     survey in a flow-line
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    [Description("")]
    public partial class WaterTempVelocitySurveyPoint : ModelItem, Velroren.Production.Engineering.Model.StandardDomain.IWaterTempVelocitySurveyPoint
    {
        #region -- Construction ---------------


        #region UML.Operations

        #endregion

        // Facade accessor constructor
        internal WaterTempVelocitySurveyPoint(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        // Implementation constructor
        internal WaterTempVelocitySurveyPoint(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        /// <summary>
        /// ModelItem class interface implementation.
        /// </summary>
        private IImplWaterTempVelocitySurveyPoint WaterTempVelocitySurveyPointImpl
        {
            get
            {
                // Explicit cast, so a mismatched Implementation throws InvalidCastException the
                // first time any property is touched.
                return (IImplWaterTempVelocitySurveyPoint)Implementation;
            }
        }
        #endregion
        #region -- Internal -------------------

        /// <summary>
        /// Facade generic entry point to provide the API client class type.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                // Gives the implementation interface type, not the facade class type.
                return typeof(IImplWaterTempVelocitySurveyPoint);
            }
        }
        /// <summary>
        /// The value passes through as a raw double. The UnitMeasurement tag only labels it, and
        /// this accessor does no unit conversion.
        /// </summary>
        [Description("CurrentVelocity")]
        [UnitMeasurement("Flow_Velocity")]
        public double CurrentVelocity { get { return WaterTempVelocitySurveyPointImpl.CurrentVelocity; } set { Util.WriteAccess(this); WaterTempVelocitySurveyPointImpl.CurrentVelocity = value; }  }
        /// <summary>
        /// Plain pass-through like CurrentVelocity, tagged with the Elevation unit.
        /// </summary>
        [Description("Elevation")]
        [UnitMeasurement("Elevation")]
        public double Elevation { get { return WaterTempVelocitySurveyPointImpl.Elevation; } set { Util.WriteAccess(this); WaterTempVelocitySurveyPointImpl.Elevation = value; }  }
        /// <summary>
        /// NullObject is used to create non null but empty object for view-model purpose
        /// </summary>
        public virtual WaterTempVelocitySurveyPoint NullObject
        {
            get
            {
                // Yields a host-built facade over a null implementation instead of a C# null.
                return FacadeAccessor.Host.Admin.ToFacade<WaterTempVelocitySurveyPoint>(null);
            }
        }
        /// <summary>
        /// Surveyed Temperature, at given location. (TVD, X, Y)
        /// </summary>
        [Description("Temperature")]
        [UnitMeasurement("Temperature")]
        [Validator(GreaterThan=173 )]
        public double Temperature { get { return WaterTempVelocitySurveyPointImpl.Temperature; } set { Util.WriteAccess(this); WaterTempVelocitySurveyPointImpl.Temperature = value; }  }
        /// <summary>
        /// The getter wraps the implementation's parent survey with ToFacade. The setter unwraps
        /// with ToImpl and casts to IImplWaterTempVelocitySurvey, throwing InvalidCastException if
        /// ToImpl returns another type.
        /// </summary>
        [Description("")]
        public WaterTempVelocitySurvey WaterTempVelocitySurvey { get { return FacadeAccessor.Host.Admin.ToFacade<WaterTempVelocitySurvey>(WaterTempVelocitySurveyPointImpl.WaterTempVelocitySurvey); } set { Util.WriteAccess(this); WaterTempVelocitySurveyPointImpl.WaterTempVelocitySurvey = (IImplWaterTempVelocitySurvey) (FacadeAccessor.Host.Admin.ToImpl(value)); }  }

        /// <summary>
        /// Creation arguments carrying only a name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class WaterTempVelocitySurveyPointCreateArgs : ICreateArgs
        {
            #region ICreateArgs Members            
            string m_Name;
            public string name { get { return m_Name; } set { m_Name = value; } }            
            #endregion
        }
        #endregion

        public static bool operator !=(WaterTempVelocitySurveyPoint waterTempVelocitySurveyPoint1, WaterTempVelocitySurveyPoint waterTempVelocitySurveyPoint2)
        {
            // Negates == so both operators always agree.
            return !(waterTempVelocitySurveyPoint1 == waterTempVelocitySurveyPoint2);
        }

        public static bool operator ==(WaterTempVelocitySurveyPoint waterTempVelocitySurveyPoint1, WaterTempVelocitySurveyPoint waterTempVelocitySurveyPoint2)
        {
            // All equality logic is delegated to the shared helper.
            return OperatorEqualEqualHelper<WaterTempVelocitySurveyPoint>(waterTempVelocitySurveyPoint1, waterTempVelocitySurveyPoint2);
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Add throws ArgumentException on an existing key, so these four keys must be absent
            // before this call.
            dict.Add(WaterTempVelocitySurveyPoint.ElevationPropertyName, me => (me as WaterTempVelocitySurveyPoint).Elevation);
            dict.Add(WaterTempVelocitySurveyPoint.TemperaturePropertyName, me => (me as WaterTempVelocitySurveyPoint).Temperature);
            dict.Add(WaterTempVelocitySurveyPoint.CurrentVelocityPropertyName, me => (me as WaterTempVelocitySurveyPoint).CurrentVelocity);
            dict.Add(WaterTempVelocitySurveyPoint.WaterTempVelocitySurveyPropertyName, me => (me as WaterTempVelocitySurveyPoint).WaterTempVelocitySurvey);

            // Only adds DurableId when missing, so an entry already in the table is kept instead
            // of triggering a duplicate-key exception.
            if (!dict.ContainsKey(ModelItem.DurableIdPropertyName))
            {
                dict.Add(ModelItem.DurableIdPropertyName, me => (me as WaterTempVelocitySurveyPoint).DurableId);
            }

            // Base entries are added after this class's four property entries.
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            // Only forwards to the base class. Unlike the survey class, this class holds no
            // collection field to clear.
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            
// Indexer assignment replaces any earlier entry for the key. The (double) unboxing needs an exact
// boxed double: a boxed 5.0 works, while a boxed int 5 or a float throws InvalidCastException, and
// null throws NullReferenceException.
dict[WaterTempVelocitySurveyPoint.ElevationPropertyName] = (me, value) => (me as WaterTempVelocitySurveyPoint).Elevation = (double)value;
// The entry assigns through the public Temperature setter, so Util.WriteAccess runs for table
// writes just as for direct assignments.
dict[WaterTempVelocitySurveyPoint.TemperaturePropertyName] = (me, value) => (me as WaterTempVelocitySurveyPoint).Temperature = (double)value;
dict[WaterTempVelocitySurveyPoint.CurrentVelocityPropertyName] = (me, value) => (me as WaterTempVelocitySurveyPoint).CurrentVelocity = (double)value;
// A reference cast: null passes through and clears the parent link, while an object of another
// type throws InvalidCastException.
dict[WaterTempVelocitySurveyPoint.WaterTempVelocitySurveyPropertyName] = (me, value) => (me as WaterTempVelocitySurveyPoint).WaterTempVelocitySurvey = (WaterTempVelocitySurvey)value;
            // The base class adds or replaces its own setter entries after these.
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            var tmp = o as WaterTempVelocitySurveyPoint;
            // A non-null object of another type is unequal. A null argument goes on to == as this
            // == null.
            if (o != null && tmp == null)
            {
                return false;
            }
            return this == tmp;
        }

        public override int GetHashCode()
        {
            // Hash comes from DurableId alone, so points sharing a DurableId hash alike.
            return DurableId.GetHashCode();
        }
    }
}
