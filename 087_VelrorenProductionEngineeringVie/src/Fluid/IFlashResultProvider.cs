using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>
    /// Supplies flash results by compositional data id and raises an event when they change.
    /// </summary>
    public interface IFlashResultProvider
    {
        /// <summary>
        ///     Invoked when <see cref="ParsedFlashResults"/> are changed.
        /// </summary>
        event EventHandler<EventArgs> FlashResultsChanged;

        /// <summary>
        ///     Gets flash results form cache or from database.
        /// </summary>
        /// <param name="droid">Id of compositional data.</param>
        /// <returns>
        ///     Flash results for specified composition. If they are not available result would has
        ///     <see cref="Velroren.Production.Engineering.Model.Infrastructure.System.Error.ErrorCodes.PipesimFlashNoResults"/>
        ///     for all cases.
        /// </returns>
        ParsedFlashResults GetFlashResults(DurableId droid);
    }
}
