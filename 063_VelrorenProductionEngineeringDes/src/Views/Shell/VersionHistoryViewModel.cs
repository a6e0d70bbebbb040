/*
 * Lists every entry of PipesimVersion.GetHistory as a registered PipesimVersionViewModel, newest
 * SaveDate first.
 */
namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// The history of pipesim versions.
    /// </summary>
    public class VersionHistoryViewModel : ViewModel
    {
        /// <summary>
        /// Holds a deferred query, not a list. Each enumeration of Versions runs CreateVersions
        /// again, which calls GetHistory and creates and registers fresh view models.
        /// </summary>
        private readonly IEnumerable<PipesimVersionViewModel> versions;

        /// <summary>
        /// Gets the versions in the history.
        /// </summary>
        public IEnumerable<PipesimVersionViewModel> Versions => this.versions;

        /// <inheritdoc />
        public VersionHistoryViewModel() => this.versions = this.CreateVersions().OrderByDescending(v => v.SaveDate);

        /// <inheritdoc />
        public override string Title => CoreStrings.VersionsHistory;

        private IEnumerable<PipesimVersionViewModel> CreateVersions()
        {
            foreach (PipesimVersion version in PipesimVersion.GetHistory())
            {
                // Each view model is registered only when enumeration reaches it.
                yield return this.RegisterContent(new PipesimVersionViewModel(version));
            }
        }
    }
}
