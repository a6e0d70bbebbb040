/*
 * Supplies grid settings for a view model and a set of extra tags; GetOrCreateGrid also takes a
 * workspace while GetGrid does not, and the factory itself is disposable.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.UI
{
    public interface IUISettingsFactory : IDisposable
    {
        /// <summary>
        /// The workspace is passed only here, where new settings may be created.
        /// </summary>
        GridSettings GetOrCreateGrid(INuWorkspace workspace, ViewModel viewModel, IEnumerable<string> additionalTags);

        GridSettings GetGrid(ViewModel viewModel, IEnumerable<string> additionalTags);
    }
}
