namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    
    
    /// <summary>
    /// The interface that provides access properties of Pump    /// </summary>    
public partial interface IImplPump :
         IImplEquipment,
         System.IEquatable<IImplEquipment>,
         System.IEquatable<IImplPump>
 {
        
        /// <summary>
        /// The CatalogData property.
        /// </summary>
        IImplBaseCatalogPumpData CatalogData
        {
            // Reference to catalog pump data; no default attribute is declared.
            get;
            set;
        }

        /// <summary>
        /// The Efficiency property of Pump.
        /// </summary>
        [UnitMeasurementAttribute("Efficiency"),
        DefaultValue(double.NaN)]
        double Efficiency
        {
            // The rating values all default to NaN, so each one must be checked before use.
            get;
            set;
        }

        /// <summary>
        /// The Power property of Pump.
        /// </summary>
        [UnitMeasurementAttribute("Power"),
        DefaultValue(double.NaN)]
        double Power
        {
            get;
            set;
        }

        /// <summary>
        /// The Pressure property of Pump.
        /// </summary>
        [UnitMeasurementAttribute("Pressure"),
        DefaultValue(double.NaN)]
        double Pressure
        {
            get;
            set;
        }

        /// <summary>
        /// The PressureDifferential property of Pump.
        /// </summary>
        [UnitMeasurementAttribute("Differential_Pressure"),
        DefaultValue(double.NaN)]
        double PressureDifferential
        {
            // "Differential_Pressure" is a separate unit key from the "Pressure" key on Pressure,
            // so the two convert independently.
            get;
            set;
        }

        /// <summary>
        /// The PressureRatio property of Pump.
        /// </summary>
        [DefaultValue(double.NaN)]
        double PressureRatio
        {
            // No unit key is declared, so no unit conversion is attached to this value.
            get;
            set;
        }

        /// <summary>
        /// The UseCurves property.
        /// </summary>
        [DefaultValue(false)]
        bool UseCurves
        {
            // Defaults to false; Efficiency, Power, Pressure, PressureDifferential and
            // PressureRatio start as NaN whatever this flag holds.
            get;
            set;
        }
}
}
