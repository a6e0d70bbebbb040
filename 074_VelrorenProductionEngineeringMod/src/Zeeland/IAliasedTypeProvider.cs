using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland
{
    /// <summary>
    /// This interface is implemented to provide support for adding
    /// service providers not based on a type but on an aliased type.
    /// OBSOLETE: Please use IPerTypeServiceSource/IPerTypeServiceContainer
    /// </summary>
    internal interface IAliasedTypeProvider
    {
        /// <summary>
        /// Gets the aliased type.
        /// </summary>
        /// <returns>The type alias to use.</returns>
        Type GetAliasedType();
    }
}
