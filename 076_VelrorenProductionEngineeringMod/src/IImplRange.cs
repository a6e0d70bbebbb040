namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    
    
    /// <summary>
    /// The interface that provides access properties of Range    /// </summary>    
public partial interface IImplRange :
         IImplModelItem,
         System.IEquatable<IImplModelItem>,
         System.IEquatable<IImplRange>
 {
        
        /// <summary>
        /// The EndValue property.
        /// </summary>
        [DefaultValue(double.NaN)]
        double EndValue
        {
            // StartValue, EndValue and Step all default to NaN, so a new range carries no usable
            // values until all three are set.
            get;
            set;
        }

        /// <summary>
        /// The RangeType property of Range.
        /// </summary>
        [DefaultValue(RangeType.rangeIncrement)]
        RangeType RangeType
        {
            // Defaults to rangeIncrement.
            get;
            set;
        }

        /// <summary>
        /// The StartValue property.
        /// </summary>
        [DefaultValue(double.NaN)]
        double StartValue
        {
            get;
            set;
        }

        /// <summary>
        /// The Step property.
        /// </summary>
        [DefaultValue(double.NaN)]
        double Step
        {
            // Step defaults to NaN, like the bounds, and no unit key is declared for it.
            get;
            set;
        }
}
}
