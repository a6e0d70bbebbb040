// Written for this build: the template manager and the decline curve chart use this row view model
// of a forecast schedule, but no part of the first commit holds it. Only the members its callers
// use.
namespace Velroren.Production.Ofm.TemplateManager.ViewModel
{
    using System;
    using Velroren.Production.Ofm.Api.Dca;
    using Velroren.Production.Ofm.Common.TemplateModels;

    /// <summary>
    /// One schedule row of a plan: an Arps segment, or the single row of a Duong, SEPD or power law
    /// plan. Edits go to the segment or method plan and mark the owning plan as changed.
    /// </summary>
    public class ForecastScheduleViewModel : ForecastViewModel
    {
        public ForecastScheduleViewModel(ForecastPlanViewModel parent, ArpsSegmentDefinition model)
        {
            Parent = parent;
            Model = model;
            Id = Guid.NewGuid().ToString();
        }

        public ForecastScheduleViewModel(ForecastPlanViewModel parent, IMethodPlan methodPlan)
        {
            Parent = parent;
            MethodPlan = methodPlan;
            Id = Guid.NewGuid().ToString();
        }

        public ForecastPlanViewModel Parent { get; }

        /// <summary>The Arps segment of the row; null for the other methods.</summary>
        public ArpsSegmentDefinition Model { get; }

        /// <summary>The Duong, SEPD or power law plan of the row; null for Arps segments.</summary>
        public IMethodPlan MethodPlan { get; }

        public override string Title => "Schedule " + ScheduleIndex;

        public override string Id { get; }

        public ForecastTypeOptions ForecastTypeOption => Parent.ForecastTypeOption;

        /// <summary>The phase whose end also ends this schedule ("None" for none).</summary>
        public string EndBasedOnPhase
        {
            get { return string.IsNullOrEmpty(Model?.PrimaryPhase) ? "None" : Model.PrimaryPhase; }
            set
            {
                if (Model == null || EndBasedOnPhase == value)
                {
                    return;
                }

                Model.PrimaryPhase = value == "None" ? string.Empty : value;
                Changed();
            }
        }

        /// <summary>Set while the decline curve analysis writes fitted values in; the plan is then not marked changed.</summary>
        public bool DoNotUpdateSchedule { get; set; }

        /// <summary>The end of the history the schedule follows.</summary>
        public DateTime LastHistoricalDate { get; set; }

        // The Arps segment's settings.
        public UserDeclineRateType UserDeclineRateType
        {
            get { return Model?.UserDeclineRateType ?? default(UserDeclineRateType); }
            set { Update(() => Model.UserDeclineRateType = value, Model != null); }
        }

        public double UserDeclineRate
        {
            get { return Model?.UserDeclineRate ?? double.NaN; }
            set { Update(() => Model.UserDeclineRate = value, Model != null); }
        }

        public StartTimeType StartDateOption
        {
            get { return Model?.StartTimeType ?? default(StartTimeType); }
            set { Update(() => Model.StartTimeType = value, Model != null); }
        }

        public DateTime StartDate
        {
            get { return Model?.StartTime_Date ?? DateTime.MinValue; }
            set { Update(() => Model.StartTime_Date = value, Model != null); }
        }

        public double SwitchRate
        {
            get { return Model?.SwitchRate ?? double.NaN; }
            set { Update(() => Model.SwitchRate = value, Model != null); }
        }

        // The ratio plan's start and end ratios.
        public StartRatioType StartRatioOption
        {
            get { return Parent?.RatioModel?.StartRatioType ?? default(StartRatioType); }
            set { Update(() => Parent.RatioModel.StartRatioType = value, Parent?.RatioModel != null); }
        }

        public double StartRatio
        {
            get { return Parent?.RatioModel?.UserStartRatio ?? double.NaN; }
            set { Update(() => Parent.RatioModel.UserStartRatio = value, Parent?.RatioModel != null); }
        }

        public EndRatioType EndRatioOption
        {
            get { return Parent?.RatioModel?.EndRatioType ?? default(EndRatioType); }
            set { Update(() => Parent.RatioModel.EndRatioType = value, Parent?.RatioModel != null); }
        }

        public double EndRatio
        {
            get { return Parent?.RatioModel?.UserEndRatio ?? double.NaN; }
            set { Update(() => Parent.RatioModel.UserEndRatio = value, Parent?.RatioModel != null); }
        }

        // The Duong, SEPD and power law plans' values, each used when its flag is set.
        private DuongForecastPlan Duong => MethodPlan as DuongForecastPlan;

        private SepdForecastPlan Sepd => MethodPlan as SepdForecastPlan;

        private PowerLawForecastPlan PowerLaw => MethodPlan as PowerLawForecastPlan;

        public bool UseDuongQinfValue { get { return Duong?.UseQinf ?? false; } set { Update(() => Duong.UseQinf = value, Duong != null); } }

        public double DuongQinfValue { get { return Duong?.Qinf ?? double.NaN; } set { Update(() => Duong.Qinf = value, Duong != null); } }

        public bool UseSepdQiValue { get { return Sepd?.UseQi ?? false; } set { Update(() => Sepd.UseQi = value, Sepd != null); } }

        public double SepdQiValue { get { return Sepd?.Qi ?? double.NaN; } set { Update(() => Sepd.Qi = value, Sepd != null); } }

        public bool UseSepdTauValue { get { return Sepd?.UseTau ?? false; } set { Update(() => Sepd.UseTau = value, Sepd != null); } }

        public double SepdTauValue { get { return Sepd?.Tau ?? double.NaN; } set { Update(() => Sepd.Tau = value, Sepd != null); } }

        public bool UseSepdNValue { get { return Sepd?.UseN ?? false; } set { Update(() => Sepd.UseN = value, Sepd != null); } }

        public double SepdNValue { get { return Sepd?.N ?? double.NaN; } set { Update(() => Sepd.N = value, Sepd != null); } }

        public bool UsePowerlawQiValue { get { return PowerLaw?.UseQi ?? false; } set { Update(() => PowerLaw.UseQi = value, PowerLaw != null); } }

        public double PowerlawQiValue { get { return PowerLaw?.Qi ?? double.NaN; } set { Update(() => PowerLaw.Qi = value, PowerLaw != null); } }

        public bool UsePowerlawDinfValue { get { return PowerLaw?.UseDinf ?? false; } set { Update(() => PowerLaw.UseDinf = value, PowerLaw != null); } }

        public double PowerlawDinfValue { get { return PowerLaw?.Dinf ?? double.NaN; } set { Update(() => PowerLaw.Dinf = value, PowerLaw != null); } }

        public bool UsePowerlawDiValue { get { return PowerLaw?.UseDi ?? false; } set { Update(() => PowerLaw.UseDi = value, PowerLaw != null); } }

        public double PowerlawDiValue { get { return PowerLaw?.Di ?? double.NaN; } set { Update(() => PowerLaw.Di = value, PowerLaw != null); } }

        public bool UsePowerlawNValue { get { return PowerLaw?.UseN ?? false; } set { Update(() => PowerLaw.UseN = value, PowerLaw != null); } }

        public double PowerlawNValue { get { return PowerLaw?.N ?? double.NaN; } set { Update(() => PowerLaw.N = value, PowerLaw != null); } }

        /// <summary>Writes a value (where its plan exists); the plan is marked changed unless the analysis writes.</summary>
        private void Update(Action write, bool canWrite, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (!canWrite)
            {
                return;
            }

            write();
            if (DoNotUpdateSchedule)
            {
                OnPropertyChanged(propertyName);
                return;
            }

            Changed(propertyName);
        }

        public void TriggerForecastTypeOptionPropertyChanged()
        {
            OnPropertyChanged(nameof(ForecastTypeOption));
        }

        public void TriggerEndBasedOnPhasePropertyChanged()
        {
            OnPropertyChanged(nameof(EndBasedOnPhase));
        }

        private void Changed([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            Parent?.UpdateForecastPlan();
            OnPropertyChanged(propertyName);
        }
    }
}
