/*
 * Shows a booster's parameter bag next to a combo of pumps loaded from a pump data provider. A
 * task registered at construction builds a pump list sorted by display name and a dictionary from
 * name to pump. It then preselects the entry whose pump model equals the one already stored on the
 * bag. Picking a name looks the pump up and writes its model and data file back to the bag.
 * Validation reports a required-pump error while the selection is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views
{
    public class MelteToMultiphaseBoosterViewModel : DomainObjectPropertyBagViewModel<MelteToBoosterParameterBag>
    {
        #region constructors

        public MelteToMultiphaseBoosterViewModel(MelteToBoosterParameterBag model)
            : this(model, ServiceDirectory.GetService<IMultiphaseBoosterPumpDataProvider>())
        {
        }

        public MelteToMultiphaseBoosterViewModel(MelteToBoosterParameterBag model,
            IMultiphaseBoosterPumpDataProvider multiphaseBoosterPumpDataProvider)
            : base(model)
        {
            RunPumpDataInitializationTask(multiphaseBoosterPumpDataProvider);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Holds one entry per loaded pump in sorted order, so a repeated display name appears here
        /// more than once even though the dictionary keeps only one pump for it.
        /// </summary>
        public List<string> PumpDisplayNameList { get; private set; }

        private string selectedPumpData;

        private Dictionary<string, MultiphaseBoosterPumpData> pumpDictionary;

        public string SelectedPumpData
        {
            get => selectedPumpData;

            set
            {
                if (string.IsNullOrEmpty(value)) return; // Prevent deleting the combo value

                selectedPumpData = value;
                // The value must be a key built by SetPumpDataList; a name that is not in the
                // dictionary makes the indexer throw.
                var pump = pumpDictionary[selectedPumpData];

                // PumpModel must be first setted coz pumpDataFile depends on PumpModel.
                TransactionHelper.InsideTransaction(DataSource, t => { DataSource.PumpModel = pump.PumpModel; });
                TransactionHelper.InsideTransaction(DataSource, t => { DataSource.PumpDataFile = pump.DataFile; });
            }
        }

        #endregion

        #region Validation 

        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName.Equals(GetPropertyName(() => SelectedPumpData)) &&
                string.IsNullOrEmpty(SelectedPumpData))
            {
                // Reached when no pump matched the bag's stored model, because SetSelectedPumpData
                // then leaves the selection empty.
                return CoreStrings.UIValidation_PumpRequired;
            }
            return base.GetPropertyError(propertyName);
        }


        #endregion

        #region private methods

        private void RunPumpDataInitializationTask(IMultiphaseBoosterPumpDataProvider multiphaseBoosterPumpDataProvider)
        {
            RegisterNewTask(() =>
            {
                // Order matters: SetSelectedPumpData searches pumpDataList, which this call
                // builds.
                SetPumpDataList(multiphaseBoosterPumpDataProvider);
                SetSelectedPumpData();
            });
        }

        private List<MultiphaseBoosterPumpData> pumpDataList; //NOSONAR

        private void SetPumpDataList(IMultiphaseBoosterPumpDataProvider provider)
        {
            //If error loading any Pump Data file, empty list and log the error
            try
            {
                // The list is sorted by display name, and the dictionary is keyed by that name, so
                // two pumps with the same display name resolve to the first of them.
                pumpDataList = provider.GetPumpData().OrderBy(x => x.DisplayPumpModel).ToList();

                PumpDisplayNameList = pumpDataList.Select(x => x.DisplayPumpModel).ToList();

                pumpDictionary = pumpDataList.GroupBy(item => item.DisplayPumpModel)
                    .ToDictionary(group => group.Key, group => group.First());
            }
            catch (Exception ex)
            {
                // Only the list is reset here, so SetSelectedPumpData finds no match, the
                // selection becomes empty and the required-pump error follows.
                pumpDataList = Enumerable.Empty<MultiphaseBoosterPumpData>().ToList();

                NuLogger.Error(ex.Message);
            }

            // Raised on both success and failure so the combo rebinds either way.
            OnPropertyChanged(GetPropertyName(() => PumpDisplayNameList));
        }

        // Set the combo editor value to the one that match the pump model value
        private void SetSelectedPumpData()
        {
            var matchPump =
                pumpDataList.FirstOrDefault(e => e.PumpModel == DataSource.PumpModel);

            // Writes the backing field directly and bypasses the setter, so preselecting opens no
            // transactions and never rewrites the bag; the notification is raised by hand.
            // Example: stored model M matching display name D gives D, and no match gives an empty
            // string.
            selectedPumpData = matchPump == null ? string.Empty : matchPump.DisplayPumpModel;

            OnPropertyChanged(() => SelectedPumpData);
        }

        #endregion
    }
}
