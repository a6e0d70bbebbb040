/*
 * Backs the viscosity editor of a compositional fluid, keeping the chosen emulsion viscosity
 * method, the emulsion data editor and the watercut cutoff error in step. The selected method is
 * written to the fluid and then announced along with the flags derived from it. A change
 * subscription watches the fluid, and when its method becomes PVTengine while no emulsion data
 * exists, it creates the data and an editor for it. The watercut error is computed on demand in
 * GetPropertyError and stored in hasWatercutError, which OnValidationCompleted then reads to
 * decide whether to refresh UserWatercutCutOff.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Concurrent;
using System.Windows.Threading;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using StandardDomain = Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Fluid
{
	public class FluidPropertyViewModel : DomainObjectPropertyBagViewModel<StandardDomain.CompositionalFluid>
	{
		/// <summary>
		/// Obtained from the domain object host and used only to create new emulsion data.
		/// </summary>
		private EmulsionCollectionAccessor emulsionCollectionAccessor;

		public EmulsionDataEditorViewModel EmulsionDataViewModel { get; private set; }

		/// <summary>
		/// Kept so DataSource_Changed can suspend this subscription while it edits the fluid.
		/// </summary>
		private ISubscription dataSourceChangedSubscription;

		public override string Title
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Written by GetPropertyError and read by OnValidationCompleted, so a shown error is still
		/// refreshed after validation stops reporting it.
		/// </summary>
		private bool hasWatercutError;

		/// <summary>
		/// The viscosity editor of a compositional fluid: offers every emulsion method, shows the
		/// emulsion table the fluid has, and makes one when the method that needs it is chosen.
		/// </summary>
		public FluidPropertyViewModel(StandardDomain.CompositionalFluid fluid)
			: base(fluid)
		{
			emulsionCollectionAccessor = EmulsionCollectionAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>());
			AvailableViscosityMethods = System.Enum.GetValues(typeof(StandardDomain.EmulsionViscosityMethod)).Cast<StandardDomain.EmulsionViscosityMethod>().ToList();
			// The editor starts out null when the fluid has no emulsion data and is built later by
			// CreateEmulsionViscosityMethod.
			if (!StandardDomain.DataHelper.IsNullObject(DataSource.EmulsionData))
			{
				EmulsionDataViewModel = this.RegisterContent(new EmulsionDataEditorViewModel(DataSource, DataSource.EmulsionData));
			}

			dataSourceChangedSubscription = this.RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed));
		}

		public StandardDomain.EmulsionViscosityMethod SelectedViscosityMethod
		{
			get
			{
				return DataSource.LiquidViscosityCalc;
			}

			set
			{
				// An unchanged value skips the transaction, but the three notifications below are
				// raised on every set.
				if (DataSource.LiquidViscosityCalc != value)
				{
					// Wrapping up set operation for liquidViscosityCalc in transaction. So changes are not visiable to validation thread, 
					// if we don't commit them.
					using (var transaction = NuDataManager.NewTransaction())
					{
						transaction.Lock(DataSource);
						DataSource.LiquidViscosityCalc = value;
						transaction.Commit();
					}
				}

				this.OnPropertyChanged("SelectedViscosityMethod");
				this.OnPropertyChanged("ShowWatercutCutoff");
				this.OnPropertyChanged("ShowCalculateSpecify");
			}
		}

		public bool ShowWatercutCutoff
		{
			get
			{
				// For example, AtSolid or NonNewtonDominant hides the cutoff, and every other
				// method shows it.
				return SelectedViscosityMethod != StandardDomain.EmulsionViscosityMethod.AtSolid &&
					   SelectedViscosityMethod != StandardDomain.EmulsionViscosityMethod.NonNewtonDominant;
			}
		}

		public bool ShowCalculateSpecify
		{
			get
			{
				return SelectedViscosityMethod != EmulsionViscosityMethod.PVTengine;
			}
		}

		public List<StandardDomain.EmulsionViscosityMethod> AvailableViscosityMethods { get; }

		private void CreateEmulsionViscosityMethod(StandardDomain.EmulsionViscosityMethod method)
		{
			// A no-op for any other method or when data already exists, so existing emulsion data
			// is never replaced.
			if (method == StandardDomain.EmulsionViscosityMethod.PVTengine &&
				StandardDomain.DataHelper.IsNullObject(DataSource.EmulsionData))
			{
				this.SetValue(
					"EmulsionData", () =>
					{
						DataSource.EmulsionData = emulsionCollectionAccessor.Create(DataSource.DataSource);
					});

				// Built after the assignment so the editor wraps the newly created data.
				EmulsionDataViewModel = this.RegisterContent(new EmulsionDataEditorViewModel(DataSource, DataSource.EmulsionData));
				this.OnPropertyChanged(nameof(EmulsionDataViewModel));
			}
		}

		protected override void OnValidationCompleted(object sender, ValidateArgs e)
		{
			// The refresh runs when any issue has this fluid as its root, or when a watercut error
			// was last shown, so that error can clear.
			if ((e.Issues != null && e.Issues.Any(issue => DataSource == issue.RootItem)) || hasWatercutError)
			{
				// Deferred to application idle priority through the dispatcher.
				this.BeginInvoke(() => this.OnPropertyChanged("UserWatercutCutOff"), DispatcherPriority.ApplicationIdle);
			}
		}

		protected override string GetPropertyError(string propertyName)
		{
			// Without this interface the watercut check is skipped and the base lookup handles the
			// property.
			ILegacyValidationCruft validationCruft = validationService as ILegacyValidationCruft;

			if (propertyName == "UserWatercutCutOff" && validationCruft != null)
			{
				// A new empty dictionary is passed on each call, so each check starts with no
				// collected issues.
				var issue = WatercutOffValidatorHelper.ValidateWatercutOff(DataSource,
				new ConcurrentDictionary<ValidationIssueKey, ValidationIssue>(), validationCruft.Rules, string.Empty);
				hasWatercutError = issue != null;
				if (issue is null)
				{
					return string.Empty;
				}

				// Called so that issue.Message holds the formatted text before it is returned.
				ValidationIssueMessageHelper.FormatValidationMessage(issue);

				return issue.Message;
			}

			return base.GetPropertyError(propertyName);
		}

		private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			using (dataSourceChangedSubscription.Suspend())
			{
				foreach (var propertyName in e.PropertyNames)
				{
					// This also catches method changes made outside the SelectedViscosityMethod
					// setter.
					if (propertyName == "LiquidViscosityCalc" &&
						DataSource.LiquidViscosityCalc == StandardDomain.EmulsionViscosityMethod.PVTengine)
					{
						CreateEmulsionViscosityMethod(StandardDomain.EmulsionViscosityMethod.PVTengine);
					}
				}
			}
		}
	}
}
