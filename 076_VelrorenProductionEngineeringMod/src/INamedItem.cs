/*
 * Declares the name and active flag shared by named items; INamedExtension builds on it and adds a
 * Type.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    /// <summary>
    /// Named items.
    /// </summary>
    public interface INamedItem
    {
        #region Fields
        /// <summary>
        /// Determines whether item is active
        /// </summary>
        [ModelProperty()]
        bool IsActive { get; set; }
        
        /// <summary>
        /// A plain string; nothing here requires names to be unique or non-empty.
        /// </summary>
        [ModelProperty()]
        string Name { get; set; }
        #endregion
    }
}
