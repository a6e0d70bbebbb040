/*
 * Presents one ion concentration of a salt analysis as an editable, validated value. The
 * concentration is read and written through delegates supplied by the creator, so this class does
 * not know which fluid field it edits. Writes go through a data transaction that locks the owning
 * fluid. Errors come from the validation service, keyed by the ion's name.
 */
using System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class SaltAnalysisIonViewModel : ViewModel
    {
        private readonly string _title;
        private readonly CompositionalFluid _compositionalFluid;
        private readonly Func<double> _getConcentration;
        private readonly Action<double> _setConcentration;
        private readonly IValidationService _validationService;
		private readonly SaltAnalysisIon _saltAnalysisIon;

		/// <summary>
		/// Resolves the validation service from the service directory and forwards to the main
		/// constructor.
		/// </summary>
		public SaltAnalysisIonViewModel(CompositionalFluid compositionalFluid, string name, SaltAnalysisIon saltAnalysisIon, Func<double> getConcentration, Action<double> setConcentration)
			:this(ServiceDirectory.GetService<IValidationService>(), compositionalFluid, name, saltAnalysisIon, getConcentration, setConcentration)
        {
        }

		public SaltAnalysisIonViewModel(IValidationService validationService, CompositionalFluid compositionalFluid, string name, SaltAnalysisIon saltAnalysisIon, Func<double> getConcentration, Action<double> setConcentration)
		{
            if (validationService == null)
            {
                throw new ArgumentNullException(nameof(validationService));
            }
            this._validationService = validationService;

			this._compositionalFluid = compositionalFluid;
			this._title = name;
			this._saltAnalysisIon = saltAnalysisIon;
			this._getConcentration = getConcentration;
			this._setConcentration = setConcentration;
        }

        public override string Title => this._title;

        public double Concentration
        {
            get
            {
                return this._getConcentration();
            }
            set
            {
                // Skips the transaction when the new value is almost equal to the current one, so
                // an edit that changes nothing writes nothing.
                if (!DataHelper.AlmostEqual(this.Concentration, value))
                {
                    using (var tx = NuDataManager.NewTransaction())
				    {
					    tx.Lock(this._compositionalFluid);
                        this._setConcentration(value);
					    tx.Commit();
                    }
                }
				// Raised even when nothing was written, so the binding reads the stored value
				// again.
				this.OnPropertyChanged(nameof(this.Concentration));
			}
        }

		protected override string GetPropertyError(string propertyName)
		{
			if (propertyName == nameof(this.Concentration))
			{
				// Asks the service to validate the fluid property named by the ion's string form.
				// A non-null issue has its message formatted before Message is returned; otherwise
				// the base error applies.
				var issue = this._validationService.ValidateProperty(this._compositionalFluid, this._saltAnalysisIon.ToString(), null, null, false, Double.NaN, false);
				if (issue != null)
				{
					ValidationIssueMessageHelper.FormatValidationMessage(issue);
					return issue.Message;
				}
			}

			return base.GetPropertyError(propertyName);
		}
    }
}
