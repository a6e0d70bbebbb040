namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    
    
    /// <summary>
    /// The interface that provides access properties of Pipe    /// </summary>    
public partial interface IImplPipe :
         IImplPipeBase,
         System.IEquatable<IImplPipeBase>,
         System.IEquatable<IImplPipe>
 {
        
        /// <summary>
        /// The EnterOD property of Pipe.
        /// </summary>
        [DefaultValue(false)]
        bool EnterOD
        {
            // Defaults to false; Pipe adds no outer-diameter property of its own, so this is only
            // a flag alongside the inherited wall and diameter values.
            get;
            set;
        }

        /// <summary>
        /// The Network property.
        /// </summary>
        IImplNetwork Network
        {
            // Reference to the network that holds the pipe; it is a plain settable property and
            // has no default attribute.
            get;
            set;
        }
}
}
