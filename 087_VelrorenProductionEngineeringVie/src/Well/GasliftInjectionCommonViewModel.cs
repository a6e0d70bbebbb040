/*
 * Exposes a well head's gas lift injection settings, with flags that show or hide fields depending
 * on the gas lift valve, multipointing and whether VPC is active. Temperature-correction edits are
 * written inside a transaction and then announced. Validation issues owned by this well are stored
 * by property name. After each run, notifications for all WellHead and view model property names
 * are queued on the dispatcher. Errors are hidden while the well has no gas lift injections.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Views.Fluid;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ModelInjection = Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection;

namespace Velroren.Production.Engineering.Views.Well
{
    public class GasliftInjectionCommonViewModel : DomainObjectPropertyBagViewModel<Model.StandardDomain.WellHead>
    {
        /// <summary>
        /// Builds the name tables once per type for TriggerValidationErrors, which raises a change
        /// for each entry.
        /// </summary>
        static GasliftInjectionCommonViewModel()
        {
            _wellProperties = new Dictionary<string, PropertyInfo>();

            foreach (var p in typeof(WellHead).GetProperties())
            {
                _wellProperties[p.Name] = p;
            }

            _viewModelProperties = typeof(GasliftInjectionCommonViewModel).GetProperties().Select(p => p.Name).ToList();
        }

        public GasliftInjectionCommonViewModel(Model.StandardDomain.WellHead domainObject) : base(domainObject)
        {
            RegisterSubscription(new ValidationCompletedSubscription(
                validationService, ValidationService_ValidationCompleted, false));
        }

        /// <summary>
        /// Needs a non-advanced well and a visible surface pressure, which in turn needs a gas lift
        /// valve or the Alhanati check.
        /// </summary>
        public bool GasLiftSystemVisible => !DataSource.IsAdvancedType() && SurfacePressureVisible;

        public bool SurfaceGasRateVisible => DataSource.UseGasliftValve;

        public bool SurfacePressureVisible => DataSource.UseGasliftValve || DataSource.AlhanatiCheck;

        /// <summary>
        /// Example: with a valve, multipointing off and VPC inactive, the check shows but
        /// MultiPointEnable is false. With VPC active, the check hides and MultiPointEnable is true
        /// regardless of multipointing.
        /// </summary>
        public bool MultiPointCheckVisible => DataSource.UseGasliftValve && !VpcFlag.IsVpcActive();

        public bool MultiPointEnable => DataSource.UseGasliftValve && (DataSource.IsMultiPointing || VpcFlag.IsVpcActive());

        public bool MinValveInjectionVisible => DataSource.UseGasliftValve;

        /// <summary>
        /// Unlike MultiPointEnable, throttling needs multipointing itself and is hidden whenever
        /// VPC is active.
        /// </summary>
        public bool ThrottlingOptionVisible => DataSource.UseGasliftValve && DataSource.IsMultiPointing && !VpcFlag.IsVpcActive();

        public bool NitrogenTempCorrectionVisible => DataSource.UseGasliftValve && !VpcFlag.IsVpcActive();

        public string ExpanderHeaderTitle => DataSource.UseGasliftValve ? CoreResourceStrings.GasLiftInjection_Parameters : CoreResourceStrings.GasLiftInjection_OptionalData;

        /// <summary>
        /// The diagnostics type counts only under the MultiPointEnable conditions; otherwise this
        /// is false and the label falls back to surface rate text. Example: valve on, VPC active
        /// and FixedRate give the target rate label.
        /// </summary>
        public bool IsTargetInjectionRate => (DataSource.UseGasliftValve && (DataSource.IsMultiPointing || VpcFlag.IsVpcActive())) ? DataSource.DiagnosticsType == GLDiagnosticType.FixedRate : false;

        public string TargetInjectionRateLabel => IsTargetInjectionRate ? CoreStrings.TargetInjectionGasRateLabel : CoreStrings.SurfaceInjectionGasRateLabel;

        /// <summary>
        /// Same rule as IsTargetInjectionRate, but for FixedPressure.
        /// </summary>
        public bool IsTargetInjectionPressure => (DataSource.UseGasliftValve && (DataSource.IsMultiPointing || VpcFlag.IsVpcActive())) ? DataSource.DiagnosticsType == GLDiagnosticType.FixedPressure : false;
        public string TargetInjectionPressureLabel => IsTargetInjectionPressure ? CoreStrings.TargetInjectionGasPressure : CoreStrings.SurfaceInjectionGasPressure;

        public bool TemperatureCorrectionVisible => DataSource.CanHaveTemperatureCorrection();

        public bool TemperatureCorrection
        {
            get
            {
                return DataSource.TemperatureCorrection;
            }

            set
            {
                // The starting depth is announced too, so its bindings re-read after the flag
                // changes.
                TransactionHelper.InsideTransaction(DataSource, t => { DataSource.TemperatureCorrection = value; });
                OnPropertyChanged(nameof(TemperatureCorrection));
                OnPropertyChanged(nameof(TempCorrectionStartingDepth));
            }
        }
        public double TempCorrectionStartingDepth
        {
            get
            {
                return DataSource.TempCorrectionStartingDepth;
            }

            set
            {
                TransactionHelper.InsideTransaction(DataSource, t => { DataSource.TempCorrectionStartingDepth = value; });
                OnPropertyChanged(nameof(TempCorrectionStartingDepth));
            }
        }

        private void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            // Stale errors are cleared first. Only issues owned by this well are stored, with the
            // last message per property winning, and the refresh is posted at Background priority.
            _propertyErrors.Clear();
            if (e.Issues == null) return;
            var res = e.Issues.Where(x => x.PropertyOwner == DataSource);
            foreach (var item in res)
            {
                var prop = item.Property;
                _propertyErrors[prop] = item.Message;
            }
            BeginInvoke(TriggerValidationErrors, System.Windows.Threading.DispatcherPriority.Background);
        }

        protected override string GetPropertyError(string propertyName)
        {
            return PropertyError(propertyName);
        }

        public string PropertyError(string propertyName)
        {
            // Takes precedence over stored errors: with no injections, every property reports an
            // empty string even after validation flagged it.
            if (!DataSource.GasliftInjections.Any())
            {
                // no errors should show
                return string.Empty;
            }
            if (!_propertyErrors.ContainsKey(propertyName))
            {
                return string.Empty;
            }
            return _propertyErrors[propertyName];
        }
        private void TriggerValidationErrors()
        {
            // Every collected name is raised, so fields whose error cleared refresh as well as new
            // ones.
            foreach (var note in _wellProperties.Keys.Concat(_viewModelProperties))
            {
                OnPropertyChanged(note);
            }
        }

        private readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();

        private static readonly Dictionary<string, PropertyInfo> _wellProperties;
        private static readonly List<string> _viewModelProperties;
    }
}
