/*
 * Holds one row of measured fluid properties at a pressure, with a Weight and a link to a
 * SinglePointCalibration. It answers the tuning-point questions of whether the row is valid and
 * whether the calibration uses it. Property reads go straight to the implementation object, and
 * each setter calls WriteAccess before storing. Weight additionally passes through
 * OnWeightChanging, which turns NaN into 0, and on a fresh create Initialize sets Weight to
 * WeightDefaultValue through that same setter. Name-keyed getter and setter tables expose the nine
 * stored properties plus DurableId to generic code, while IsValid and UsedInCalibration are
 * computed on each read and are not listed there.
 */
using System;
#pragma warning disable 1591

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces.CalibrationPlot;


namespace Velroren.Production.Engineering.Model.StandardDomain
{

	#region CalibrationTestData
    /// <summary>
    /// Implements both a calibration-plot tuning data point interface and the domain test-data
    /// interface over one implementation object.
    /// </summary>
    [global::System.Serializable]
    [global::System.ComponentModel.Description("")]
    
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class CalibrationTestData : ModelItem, global::Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces.CalibrationPlot.IPsTuningDataPoint, global::Velroren.Production.Engineering.Model.StandardDomain.ICalibrationTestData
	{
		

		#region Constructors/Factories 
        /// <summary>
        /// Base initialization runs first and the default weight is applied afterwards, so on a
        /// fresh create the default replaces anything the base step left in Weight.
        /// </summary>
        public override void Initialize(Boolean isCreate, Boolean isClone)
        {
            base.Initialize(isCreate, isClone);

            // Only a brand-new object gets Weight 1.0; a clone (isClone true) or a non-create call
            // leaves whatever Weight the implementation already holds.
            if (isCreate && !isClone)
            {
                Weight = WeightDefaultValue;
            }

        }
        #region Properties
        #region IPsTuningDataPoint properties
        
        /// <summary>
        /// True when Pressure is a number and not negative, and at least one of GOR, OFVF,
        /// OilDensity, OilViscosity, GasZFactor or GasViscosity passes IsNotNaN and is not
        /// negative. Example: Pressure 100, GOR NaN, OFVF -1, OilDensity 800 stops at OilDensity
        /// and returns true; Pressure -5 returns false whatever else is set.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (DataHelper.IsNaN(Pressure) || Pressure < 0)
                    return false;
                // Each nested test is reached only when every property before it failed; the first
                // one that passes drops out of the nesting to the final return true.
                if (!DataHelper.IsNotNaN(GOR) || GOR < 0)
                {
                    if (!DataHelper.IsNotNaN(OFVF) || OFVF < 0)
                    {
                        if (!DataHelper.IsNotNaN(OilDensity) || OilDensity < 0)
                        {
                            if (!DataHelper.IsNotNaN(OilViscosity) || OilViscosity < 0)
                            {
                                if (!DataHelper.IsNotNaN(GasZFactor) || GasZFactor < 0)
                                {
                                    // Reached only when the five properties before it all failed,
                                    // so GasViscosity alone decides the result here.
                                    return DataHelper.IsNotNaN(GasViscosity) && GasViscosity >= 0;
                                }
                            }
                        }
                    }
                }
                return true;
            }
        }
        
        /// <summary>
        /// Unlike IsValid, this checks only for NaN, not for negative values, and it depends on the
        /// linked calibration's fluid type and oil density option.
        /// </summary>
        public bool UsedInCalibration
        {
            get
            {
                var calibration = SinglePointCalibration;
                // A test row with no linked calibration is never counted as used.
                if (calibration == null)
                    return false;
                // Gas data counts for every fluid type: a GasZFactor or GasViscosity value marks
                // the row as used before the fluid type is even read.
                if (!DataHelper.IsNaN(GasZFactor) || !DataHelper.IsNaN(GasViscosity))
                    return true;
                // With no gas data, a Gas calibration has nothing else to use, so oil data on this
                // row is ignored.
                if (calibration.CalibrationFluidType == CalibrationFluidType.Gas)
                    return false;
                // When oil density is in use, OFVF drops out; for example, a row holding only OFVF
                // returns false here but true in the branch below.
                if (calibration.UseOilDensity)
                    return !DataHelper.IsNaN(GOR) || !DataHelper.IsNaN(OilViscosity) || !DataHelper.IsNaN(OilDensity);
                // Without oil density, OilDensity is ignored, so a row holding only OilDensity
                // returns false.
                return !DataHelper.IsNaN(GOR) || !DataHelper.IsNaN(OFVF) || !DataHelper.IsNaN(OilViscosity);
            }
        }

        #endregion
        #region Functions of IPsTuningDataPoint
        
        /// <summary>
        /// Normalizes a weight before it is stored: a value DataHelper.IsNaN flags becomes 0, and
        /// any other value, negatives included, is returned unchanged, so 2.5 stays 2.5.
        /// </summary>
        public double OnWeightChanging(double weightValue)
        {
            if (DataHelper.IsNaN(weightValue))
                return 0;
            return weightValue;
        }
        #endregion
        #endregion
        #endregion
        
		#region Constructors/Factories 

        /// <summary>
        /// This constructor passes the given accessor to ModelItem; the next one passes null for
        /// the accessor.
        /// </summary>
        internal CalibrationTestData(global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }
        internal CalibrationTestData(global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }
		#endregion

        #region Custom Properties

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class CalibrationTestDataCreateArgs : global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs
        {
            public CalibrationTestDataCreateArgs() { }
            string m_Name;
            public string name { get { return m_Name; } set { m_Name = value; } }
        }
        #endregion

        /// <summary>
        /// Casts the base Implementation on every access; an implementation of a different type
        /// makes it throw InvalidCastException.
        /// </summary>
        IImplCalibrationTestData realImpl { get { return (IImplCalibrationTestData)Implementation; } }
	
        public static Type InterfaceType { get { return typeof(IImplCalibrationTestData); } }		
				
		/// <summary>
		/// Each stored property's attributes give a unit tag and an empty description; the setters
		/// store values unchanged, except Weight.
		/// </summary>
		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Gas_Viscosity")]
		[global::System.ComponentModel.Description("")]
        public double GasViscosity 
		{
		    get 
		    {
		        return realImpl.GasViscosity;
		    }

		    set 
		    {
		        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
		        realImpl.GasViscosity = value;
		    }
		}
		
		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Dimensionless")]
		[global::System.ComponentModel.Description("")]
        public double GasZFactor 
		{
		    get 
		    {
		        return realImpl.GasZFactor;
		    }

		    set 
		    {
		        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
		        realImpl.GasZFactor = value;
		    }
		}
		
		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Gas_To_Liquid_Ratio")]
		[global::System.ComponentModel.Description("")]
        public double GOR 
		{
		    get 
		    {
		        return realImpl.GOR;
		    }

		    set 
		    {
		        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
		        realImpl.GOR = value;
		    }
		}
		
		/// <summary>
		/// Asks the host to map a null implementation to a CalibrationTestData facade.
		/// </summary>
		public virtual global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData NullObject 
		{ 
			get { return FacadeAccessor.Host.Admin.ToFacade<global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData>(null); }
		} 
		
		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Dimensionless")]
		[global::System.ComponentModel.Description("")]
        public double OFVF 
		{
		    get 
		    {
		        return realImpl.OFVF;
		    }

		    set 
		    {
		        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
		        realImpl.OFVF = value;
		    }
		}
		
		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Density")]
		[global::System.ComponentModel.Description("")]
        public double OilDensity 
		{
		    get 
		    {
		        return realImpl.OilDensity;
		    }

		    set 
		    {
		        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
		        realImpl.OilDensity = value;
		    }
		}
		
		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Oil_Viscosity")]
		[global::System.ComponentModel.Description("")]
        public double OilViscosity 
		{
		    get 
		    {
		        return realImpl.OilViscosity;
		    }

		    set 
		    {
		        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
		        realImpl.OilViscosity = value;
		    }
		}
		
		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Pressure")]
		[global::System.ComponentModel.Description("")]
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
		
		/// <summary>
		/// The implementation keeps an implementation-side reference, so reads and writes are
		/// translated by the host's Admin through ToFacade and ToImpl.
		/// </summary>
		[global::System.ComponentModel.Description("")]
        public global::Velroren.Production.Engineering.Model.StandardDomain.SinglePointCalibration SinglePointCalibration 
		{
		    get 
		    {
				return FacadeAccessor.Host.Admin.ToFacade<global::Velroren.Production.Engineering.Model.StandardDomain.SinglePointCalibration>(realImpl.SinglePointCalibration);
		    }

		    set 
		    {
		        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				// The result of ToImpl is cast to the single-point calibration interface, so a
				// value whose implementation is another type throws InvalidCastException.
				realImpl.SinglePointCalibration = (IImplSinglePointCalibration)FacadeAccessor.Host.Admin.ToImpl(value);
		    }
		}
		
		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Dimensionless")]
		[global::System.ComponentModel.Description("")]
        public double Weight 
		{
		    get 
		    {
		        return realImpl.Weight;
		    }

		    set 
		    {
		        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
		        // Runs after WriteAccess and before the store, so a NaN weight is saved as 0:
		        // setting Weight to NaN and then reading Weight gives 0.
		        value = OnWeightChanging(value);
		        realImpl.Weight = value;
		    }
		}
		
		
		/// <summary>
		/// Lists getters for the nine stored properties; IsValid and UsedInCalibration are computed
		/// and have no entry. Add rejects names already present.
		/// </summary>
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
            dict.Add(/* attribute name */ nameof(Pressure), (me) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).Pressure);
            dict.Add(/* attribute name */ nameof(GOR), (me) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).GOR);
            dict.Add(/* attribute name */ nameof(OilDensity), (me) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).OilDensity);
            dict.Add(/* attribute name */ nameof(OFVF), (me) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).OFVF);
            dict.Add(/* attribute name */ nameof(OilViscosity), (me) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).OilViscosity);
            dict.Add(/* attribute name */ nameof(GasZFactor), (me) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).GasZFactor);
            dict.Add(/* attribute name */ nameof(GasViscosity), (me) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).GasViscosity);
            dict.Add(/* attribute name */ nameof(Weight), (me) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).Weight);
            dict.Add(/* attribute name */ nameof(SinglePointCalibration), (me) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).SinglePointCalibration);
			// DurableId is added only if no earlier entry exists, which avoids a duplicate-key
			// failure from Add.
			if(!dict.ContainsKey("DurableId"))
				dict.Add(/* attribute name */ "DurableId", (me) => ((OdtDomainObjectBase)me).DurableId);
			base.GetAttributeValue(dict);
		}
		
		protected override void OnUncache()
		{
			base.OnUncache();
		}
		
		/// <summary>
		/// The indexer replaces existing entries instead of throwing, and each value is unboxed
		/// with a direct cast, so a boxed int for a double property throws InvalidCastException.
		/// </summary>
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
            dict[/* attribute name */ nameof(Pressure)] = (me, value) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).Pressure = (double) value ;
            dict[/* attribute name */ nameof(GOR)] = (me, value) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).GOR = (double) value ;
            dict[/* attribute name */ nameof(OilDensity)] = (me, value) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).OilDensity = (double) value ;
            dict[/* attribute name */ nameof(OFVF)] = (me, value) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).OFVF = (double) value ;
            dict[/* attribute name */ nameof(OilViscosity)] = (me, value) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).OilViscosity = (double) value ;
            dict[/* attribute name */ nameof(GasZFactor)] = (me, value) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).GasZFactor = (double) value ;
            dict[/* attribute name */ nameof(GasViscosity)] = (me, value) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).GasViscosity = (double) value ;
            // Goes through the Weight property, so a NaN written through this table is also stored
            // as 0.
            dict[/* attribute name */ nameof(Weight)] = (me, value) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).Weight = (double) value ;
            dict[/* attribute name */ nameof(SinglePointCalibration)] = (me, value) => ((global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData)me).SinglePointCalibration = (global::Velroren.Production.Engineering.Model.StandardDomain.SinglePointCalibration) value ;
			base.SetAttributeValue(dict);
		}

        public override bool Equals(object o)
        {
            var thisCalibrationTestData = o as CalibrationTestData;
            // A non-null object of another type is unequal at once; null or a CalibrationTestData
            // is passed to the overloaded == and its helper.
            if (o != null && ReferenceEquals(thisCalibrationTestData, null))
                return false;
            
            return this == thisCalibrationTestData;
        }
        
        /// <summary>
        /// Hashes on DurableId alone, so edits to the measured values or to Weight do not change
        /// the hash.
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }        
		
		
		/// <summary>
		/// Negates ==, so both operators go through OperatorEqualEqualHelper.
		/// </summary>
		public static bool operator !=(global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData calibrationTestData1, global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData calibrationTestData2)
		{
            return ! (calibrationTestData1 == calibrationTestData2);
		}

        public static bool operator ==(global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData calibrationTestData1, global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData calibrationTestData2)
		{	
			return OdtDomainObjectBase.OperatorEqualEqualHelper<CalibrationTestData>(calibrationTestData1, calibrationTestData2);
		}

        /// <summary>
        /// Default Weight for newly created rows, applied in Initialize through the Weight setter.
        /// </summary>
        public static readonly double WeightDefaultValue = 1.0;
	}
	#endregion
}
