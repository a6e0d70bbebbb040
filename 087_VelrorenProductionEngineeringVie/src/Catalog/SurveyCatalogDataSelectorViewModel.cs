/*
 * Lets the user pick one catalog survey for a given object type, such as well or flowline. The
 * constructor starts a background task that loads the matching surveys, sorts them and preselects
 * the one matching the supplied survey's GUID. While the task runs, IsBusy is true, which forces
 * both IsSurveyDataAvailable and CanShowToolTip to false. When loading ends, the finally block
 * clears IsBusy, and its setter re-raises both flags. The view then shows either the list or the
 * NoSurveyDataMessage tooltip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog
{
    public class SurveyCatalogDataSelectorViewModel : ViewModel
    {
        /// <summary>
        /// Kept as the enum's string form because the catalog filter compares it with each survey's
        /// Type string.
        /// </summary>
        private readonly string surveyObjectType;
        private bool isBusy;
        private IEnumerable<SurveyData> surveyDataCollection = new List<SurveyData>();
        private SurveyData selectedSurveyData = SurveyData.Null;

        public SurveyCatalogDataSelectorViewModel(ICatalogDataService catalogDataService, SurveyData surveyData, SurveyObjectTypeOptions surveyObjectType)
        {
            this.surveyObjectType = surveyObjectType.ToString();
            this.PoulateSurveyDataAndUpdateSelectedItemTask(catalogDataService, surveyData);
        }

        public override string Title
        {
            get { return CoreStrings.SurveyDataCatalog; }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                if (isBusy != value)
                {
                    isBusy = value;
                    // The two flags below are derived from IsBusy, so they are re-raised with it.
                    OnPropertyChanged(() => IsBusy);
                    OnPropertyChanged(() => IsSurveyDataAvailable);
                    OnPropertyChanged(() => CanShowToolTip);
                }
            }
        }

        public string NoSurveyDataMessage
        {
            get
            {
                // Any type other than Well gets the flowline message.
                return (surveyObjectType == SurveyObjectTypeOptions.Well.ToString()) ? CoreStrings.NoWellSurveyData_Tooltip : CoreStrings.NoFlowlineSurveyData_Tooltip;
            }
        }

        public IEnumerable<SurveyData> SurveyDataCollection
        {
            get { return this.surveyDataCollection; }
        }

        public SurveyData SelectedSurveyData
        {
            get { return this.selectedSurveyData; }
            set
            {
                // Null is stored as SurveyData.Null, so the getter returns SurveyData.Null rather
                // than null.
                this.selectedSurveyData = value ?? SurveyData.Null;
                OnPropertyChanged(() => SelectedSurveyData);
            }
        }

        public bool IsSurveyDataAvailable
        {
            get { return !this.IsBusy && this.SurveyDataCollection.Any(); }
        }

        public bool CanShowToolTip
        {
            get { return !this.IsBusy && !SurveyDataCollection.Any(); }
        }

        protected override bool OnValidate()
        {
            return (this.SelectedSurveyData != null);
        }

        private void PoulateSurveyDataAndUpdateSelectedItemTask(ICatalogDataService catalogDataService, SurveyData surveyData)
        {
            // Set before the task starts so both flags read false until loading completes.
            this.IsBusy = true;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Copied into a new list, so surveyDataCollection stays an empty list when no
                    // survey has the requested type.
                    this.surveyDataCollection = new List<SurveyData>(catalogDataService.Get<SurveyData>(survey => survey.Type == this.surveyObjectType, false));

                    if (this.surveyDataCollection.Any())
                    {
                        // The stored sequence is a deferred LINQ ordering over the list, sorted by
                        // name and then by time, so it is re-sorted each time it is enumerated.
                        this.surveyDataCollection = this.surveyDataCollection.OrderBy(entity => entity.Name).ThenBy(entity => entity.DateAndTime);
                        // Falls back to the first sorted entry when the supplied survey's GUID is
                        // not in the list. With an empty result, the current selection is left
                        // unchanged.
                        this.SelectedSurveyData = this.surveyDataCollection.FirstOrDefault(x => x.GUID == surveyData.GUID) ?? this.surveyDataCollection.First();
                    }

                    OnPropertyChanged(() => this.SurveyDataCollection);
                }
                finally
                {
                    // Runs even if the catalog query throws, so the view does not stay in the busy
                    // state.
                    this.IsBusy = false;
                }
            });
        }
    }

}
