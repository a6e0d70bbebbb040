/*
 * Wraps a calibration point's implementation object behind a facade that exposes Pressure,
 * Temperature, Value and its owning CalibrationCollection. Scalar reads go straight to the
 * implementation, while the collection reference is converted between facade and implementation by
 * the host's Admin. Every setter calls WriteAccess on this object before changing anything.
 * Name-keyed getter and setter tables let generic code read and write the same four properties
 * plus DurableId without knowing the type. Equality is delegated to a shared helper on
 * OdtDomainObjectBase, and hashing uses DurableId.
 */
using System;
#pragma warning disable 1591

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections.Generic;


namespace Velroren.Production.Engineering.Model.StandardDomain
{

	#region CalibrationPoint
    [global::System.Serializable]
    [global::System.ComponentModel.Description("")]
    
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public partial class CalibrationPoint : ModelItem, global::Velroren.Production.Engineering.Model.StandardDomain.ICalibrationPoint
	{
		#region Constructors/Factories 

        /// <summary>
        /// Both constructors pass the implementation to ModelItem; this one supplies a null facade
        /// accessor, and the other passes on the accessor the caller gives.
        /// </summary>
        internal CalibrationPoint(global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }
        internal CalibrationPoint(global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

		#endregion

        #region Custom Properties

        /// <summary>
        /// Creation arguments carry only a name, held in m_Name and exposed through the lower-case
        /// name property.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class CalibrationPointCreateArgs : global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs
        {
            public CalibrationPointCreateArgs() { }
            string m_Name;
            public string name { get { return m_Name; } set { m_Name = value; } }
        }
        #endregion

        /// <summary>
        /// Casts the base Implementation to the calibration point interface on each access; an
        /// implementation of another type makes the cast throw InvalidCastException.
        /// </summary>
        IImplCalibrationPoint realImpl { get { return (IImplCalibrationPoint)Implementation; } }
	
        public static Type InterfaceType { get { return typeof(IImplCalibrationPoint); } }		
				
		[global::System.ComponentModel.Description("")]
        public global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection Collection 
		{
		    get 
		    {
				// The implementation stores an implementation-side collection, so the host's Admin
				// turns it into the facade type before it is returned.
				return FacadeAccessor.Host.Admin.ToFacade<global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection>(realImpl.Collection);
		    }

		    set 
		    {
		        // WriteAccess runs before ToImpl and the store, so any check it makes happens
		        // while the old collection is still in place.
		        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				realImpl.Collection = (IImplCalibrationCollection)FacadeAccessor.Host.Admin.ToImpl(value);
		    }
		}
		
		/// <summary>
		/// Asks the host to map a null implementation to a CalibrationPoint facade; what comes back
		/// is up to the host.
		/// </summary>
		public virtual global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint NullObject 
		{ 
			get { return FacadeAccessor.Host.Admin.ToFacade<global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint>(null); }
		} 
		
		/// <summary>
		/// Pressure and Temperature carry a unit tag and a Validator lower bound of 0.0 for code
		/// that reads those attributes; the setter itself stores any double unchanged, negatives
		/// included. Value has neither tag nor bound.
		/// </summary>
		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Pressure")]
		[global::System.ComponentModel.Description("Pressure")]
		[Validator(GreaterThanOrEqualTo = 0.0)]
        public double Pressure 
		{
		    get 
		    {
		        return realImpl.Pressure;
		    }

		    set 
		    {
		        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
		        realImpl.Pressure = value;
		    }
		}
		
		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Temperature")]
		[global::System.ComponentModel.Description("Temperature")]
		[Validator(GreaterThanOrEqualTo = 0.0)]
        public double Temperature 
		{
		    get 
		    {
		        return realImpl.Temperature;
		    }

		    set 
		    {
		        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
		        realImpl.Temperature = value;
		    }
		}
		
		[global::System.ComponentModel.Description("Value")]
        public double Value 
		{
		    get 
		    {
		        return realImpl.Value;
		    }

		    set 
		    {
		        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
		        realImpl.Value = value;
		    }
		}
		
		
		/// <summary>
		/// Defined as the negation of ==, so both operators share one helper and cannot disagree.
		/// </summary>
		public static bool operator !=(global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint calibrationPoint1, global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint calibrationPoint2)
		{
            return ! (calibrationPoint1 == calibrationPoint2);
		}

        public static bool operator ==(global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint calibrationPoint1, global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint calibrationPoint2)
		{	
			return OdtDomainObjectBase.OperatorEqualEqualHelper<CalibrationPoint>(calibrationPoint1, calibrationPoint2);
		}
		/// <summary>
		/// Registers one getter per property name for generic attribute reads; Add rejects a name
		/// already present, so these four names must be absent when this runs.
		/// </summary>
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
            dict.Add(/* attribute name */ nameof(Value), (me) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint)me).Value);
            dict.Add(/* attribute name */ nameof(Pressure), (me) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint)me).Pressure);
            dict.Add(/* attribute name */ nameof(Temperature), (me) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint)me).Temperature);
            dict.Add(/* attribute name */ nameof(Collection), (me) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint)me).Collection);
			// DurableId is added only if nothing registered it earlier, which keeps Add from
			// failing on a duplicate key; base entries follow afterwards.
			if(!dict.ContainsKey("DurableId"))
				dict.Add(/* attribute name */ "DurableId", (me) => ((OdtDomainObjectBase)me).DurableId);
			base.GetAttributeValue(dict);
		}
		
		protected override void OnUncache()
		{
			base.OnUncache();
		}
		
		/// <summary>
		/// Uses the indexer, so an entry already under the same name is replaced rather than
		/// causing an error.
		/// </summary>
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
            // The (double) cast unboxes, so a boxed 5.0 is accepted while a boxed int 5 throws
            // InvalidCastException before the property is touched.
            dict[/* attribute name */ nameof(Value)] = (me, value) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint)me).Value = (double) value ;
            dict[/* attribute name */ nameof(Pressure)] = (me, value) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint)me).Pressure = (double) value ;
            dict[/* attribute name */ nameof(Temperature)] = (me, value) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint)me).Temperature = (double) value ;
            dict[/* attribute name */ nameof(Collection)] = (me, value) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint)me).Collection = (global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection) value ;
			base.SetAttributeValue(dict);
		}

        /// <summary>
        /// A non-null argument of another type returns false at once; null or a CalibrationPoint
        /// goes to the overloaded == and so to the shared helper.
        /// </summary>
        public override bool Equals(object o)
        {
            var thisCalibrationPoint = o as CalibrationPoint;
            if (o != null && ReferenceEquals(thisCalibrationPoint, null))
                return false;
            
            return this == thisCalibrationPoint;
        }
        
        /// <summary>
        /// Hashes on DurableId only, so changing Pressure, Temperature or Value does not move the
        /// object in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }        
	}
	#endregion
}
