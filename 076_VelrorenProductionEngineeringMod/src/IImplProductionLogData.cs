namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    
    
    /// <summary>
    /// The interface that provides access properties of ProductionLogData    /// </summary>    
public partial interface IImplProductionLogData : IImplModelItem, System.IEquatable<IImplModelItem>, System.IEquatable<IImplProductionLogData>
 {
        
        /// <summary>
        /// The Date property.
        /// </summary>
        [DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
        System.DateTime Date
        {
            // Defaults to DateTime.MinValue, so an entry with no date set reads as year 1.
            get;
            set;
        }

        /// <summary>
        /// The DoubleValue property.
        /// </summary>
        [DefaultValue(double.NaN)]
        double DoubleValue
        {
            // DoubleValue and StringValue are separate slots, defaulting to NaN and ""
            // respectively. No unit key is declared, so no conversion is attached.
            get;
            set;
        }

        /// <summary>
        /// The Measurement property.
        /// </summary>
        [DefaultValue("")]
        string Measurement
        {
            get;
            set;
        }

        /// <summary>
        /// The PropertyPath property.
        /// </summary>
        [DefaultValue("")]
        string PropertyPath
        {
            // An empty string is the declared default.
            get;
            set;
        }

        /// <summary>
        /// The StringValue property.
        /// </summary>
        [DefaultValue("")]
        string StringValue
        {
            get;
            set;
        }
}
}
