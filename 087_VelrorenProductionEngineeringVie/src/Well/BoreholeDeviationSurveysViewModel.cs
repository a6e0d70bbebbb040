using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// The deviation survey tab of the well editor: the borehole's trajectory with its survey
    /// type, the parameter that is worked out from the others, and its measurements.
    /// </summary>
    public class BoreholeDeviationSurveysViewModel : DomainObjectPropertyBagViewModel<WellTrajectory>
    {
        public BoreholeDeviationSurveysViewModel(Borehole borehole)
            : base(borehole.Trajectory)
        {
            Borehole = borehole;
            SurveysView = new ObservableCollection<TrajectoryMeasurement>(DataSource?.GetSortedMeasurements() ?? new List<TrajectoryMeasurement>());
            if (DataSource != null)
                RegisterSubscription(new DomainObjectChangedSubscription(DataSource, (s, e) => Refresh(), false));
        }

        public Borehole Borehole { get; }

        public IEnumerable<DeviationSurveyType> SurveyTypes => Enum.GetValues(typeof(DeviationSurveyType)).Cast<DeviationSurveyType>();

        public DeviationSurveyType SurveyType
        {
            get { return DataSource.SurveyType; }
            set
            {
                if (DataSource.SurveyType == value)
                    return;
                DataSource.InsideTransaction(tn => DataSource.SurveyType = value);
                OnPropertyChanged(nameof(SurveyType));
                OnPropertyChanged(nameof(IsDogLegRelevant));
            }
        }

        public IEnumerable<TrajectoryDependantParameter> DependantParameters => Enum.GetValues(typeof(TrajectoryDependantParameter)).Cast<TrajectoryDependantParameter>();

        public TrajectoryDependantParameter DependantParameter => DataSource.TrajectoryDependantParameter;

        /// <summary>Whether the survey is more than a vertical (ideal) one, so the dependent parameter matters.</summary>
        public bool IsDogLegRelevant => DataSource.SurveyType != DeviationSurveyType.VerticalDeviation;

        public string IndependentVariableInformationText => DataSource.SurveyType.ToString();

        public string DependantVariableInformationText => DataSource.TrajectoryDependantParameter.ToString();

        /// <summary>The trajectory's measurements by measured depth.</summary>
        public ObservableCollection<TrajectoryMeasurement> SurveysView { get; }

        private void Refresh()
        {
            SurveysView.Clear();
            foreach (var measurement in DataSource.GetSortedMeasurements())
                SurveysView.Add(measurement);
            OnPropertyChanged(nameof(SurveyType));
            OnPropertyChanged(nameof(DependantParameter));
            OnPropertyChanged(nameof(IsDogLegRelevant));
        }
    }
}
