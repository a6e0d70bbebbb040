namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// Represents a ViewModel for license information.
    /// </summary>
    internal class LicenseViewModel : ViewModel
    {
        /// <summary>
        /// Stores the constructing task.
        /// </summary>
        /// <remarks>
        /// The task cannot be made a local variable as the 
        /// ConfigurationValidator.LicenseCheck(LicensedFeature feature) method unpredictably raises exception if
        /// the ctor returns before the task is finished.
        /// </remarks>
        private readonly Task<IEnumerable<LicensedFeatureViewModel>> constructingTask;

        /// <summary>
        /// Stores the license-view-model collection.
        /// </summary>
        private readonly ObservableCollection<LicensedFeatureViewModel> licenses =
            new ObservableCollection<LicensedFeatureViewModel>();

        /// <summary>
        /// Initializes a new instance of the LicenseViewModel class.
        /// </summary>
        /// <param name="enumLicensedFeaturesTask">
        /// A task to enumerate the licensed features.
        /// </param>
        /// <param name="checkLicenseFunc">
        /// A function to check the license of licensed features.
        /// </param>
        public LicenseViewModel(
            Task<IEnumerable<LicensedFeature>> enumLicensedFeaturesTask,
            Func<LicensedFeature, CancellationToken, bool> checkLicenseFunc)
        {
            this.constructingTask = this.StartTask(token => Construct(enumLicensedFeaturesTask, token));

            this.ContinueTask(
                this.constructingTask,
                (antecedent, token) => antecedent
                    .Result
                        .ToList()
                        .ForEach(x =>
                        {
                            token.ThrowIfCancellationRequested();
                            x.Status = checkLicenseFunc(x.Feature, token) ?
                                LicensedFeatureStatus.Available : LicensedFeatureStatus.NotAvailable;
                        }));
        }

        /// <summary>
        /// Gets the collection of license info.
        /// </summary>
        public ObservableCollection<LicensedFeatureViewModel> Licenses
        {
            get
            {
                this.constructingTask.Wait();
                return this.licenses;
            }
        }

        #region implemented members of ViewModel

        /// <inheritdoc/>
        public override string Title
        {
            get { return CoreStrings.LicenseInformation; }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Constructs the license-viewmodels.
        /// </summary>
        /// <param name="antecedent">
        /// The antecedent.
        /// </param>
        /// <param name="token">
        /// A CancellationToken to guard the execution.
        /// </param>
        /// <returns>
        /// The constructed license-viewmodels.
        /// </returns>
        private IEnumerable<LicensedFeatureViewModel> Construct(
            Task<IEnumerable<LicensedFeature>> antecedent,
            CancellationToken token)
        {
            var results = antecedent.Result;
            foreach (var result in results)
            {
                token.ThrowIfCancellationRequested();
                this.licenses.Add(this.RegisterContent(new LicensedFeatureViewModel(result)));
            }

            return this.licenses;
        }

        #endregion
    }
}
