namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    
    
    /// <summary>
    /// The interface that provides access properties of PositionedTubingSection    /// </summary>    
public partial interface IImplPositionedTubingSection :
         IImplModelItem,
         System.IEquatable<IImplModelItem>,
         System.IEquatable<IImplPositionedTubingSection>
 {
        
        /// <summary>
        /// The CollarOD property of PositionedTubingSection.
        /// </summary>
        [UnitMeasurementAttribute("Inside_Diameter"),
        DefaultValue(double.NaN)]
        double CollarOD
        {
            // Collar diameter and stand-off use the "Inside_Diameter" unit key; NaN is the unset
            // default.
            get;
            set;
        }

        /// <summary>
        /// The Operation property.
        /// </summary>
        IImplPerforationAnalysisOperation Operation
        {
            // Back-reference to the analysis operation whose PositionedTubingSections collection
            // holds this section.
            get;
            set;
        }

        /// <summary>
        /// The PositionType property.
        /// </summary>
        [DefaultValue(TubingSectionPositionType.Positioned)]
        TubingSectionPositionType PositionType
        {
            // Defaults to the member Positioned, so an unset value cannot be told apart from that
            // choice.
            get;
            set;
        }

        /// <summary>
        /// The StandOff property of PositionedTubingSection.
        /// </summary>
        [UnitMeasurementAttribute("Inside_Diameter"),
        DefaultValue(double.NaN)]
        double StandOff
        {
            get;
            set;
        }

        /// <summary>
        /// The TubingSection property.
        /// </summary>
        IImplTubingSection TubingSection
        {
            // Reference to the tubing section being positioned; no default attribute is declared.
            get;
            set;
        }
}
}
