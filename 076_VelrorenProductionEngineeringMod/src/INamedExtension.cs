namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    /// <summary>
    /// Named extensions.
    /// </summary>
    public interface INamedExtension : Velroren.Production.Engineering.Model.StandardDomain.INamedItem, INuIdentifiable
    {
        #region Properties
        /// <summary>
        /// Gets the extension type.
        /// </summary>
        Type Type { get; }
        #endregion
    }
}
