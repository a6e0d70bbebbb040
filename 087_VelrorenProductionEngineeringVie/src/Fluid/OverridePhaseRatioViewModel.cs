/*
 * Exposes the phase-ratio overrides of one IOverrideFluidSource (water cut, the gas and water
 * ratios, and which ratio types are in use) as bindable properties. Getters read straight from the
 * source and fall back to NaN or a fixed enum value when it is null. Setters write only on a real
 * change, inside a transaction that locks the source before committing, and then raise the change
 * notice. The constructor subscribes to source changes and to validation results. Validation
 * issues owned by this source fill a per-property error map that GetPropertyError reads, and the
 * ratio properties are re-notified afterwards so bindings pick up the new errors.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using static Velroren.Production.Engineering.Model.StandardDomain.Range;
namespace Velroren.Production.Engineering.Views.Fluid
{
	using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;
	public class OverridePhaseRatioViewModel : ViewModel
	{
		private readonly IOverrideFluidSource _dataSource;
		private readonly Model _model;
		/// <summary>
		/// Maps property name to validation message; it is rebuilt from scratch each time
		/// validation completes and read by GetPropertyError.
		/// </summary>
		internal readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();
		/// <summary>
		/// Properties re-notified after validation; the three switch properties (UseFluidOverrides,
		/// UseWaterRatio, UseGasRatio) are not included, so their error text is not refreshed this
		/// way.
		/// </summary>
		private readonly string[] propNames = new string[7] { "GLR", "GOR", "GWR", "LGR", "OGR", "WGR", "WaterCut" };
		public bool UseFluidOverrides
		{
			get
			{
				if (_dataSource == null)
				{
					return false;
				}
				return _dataSource.UseFluidOverrides;
			}
			set
			{
				if (_dataSource != null)
				{
					// Unlike the other setters there is no equality check, so assigning the
					// current value still opens a transaction and raises the change.
					using (INuTransaction iNuTransaction = NuDataManager.NewTransaction())
					{
						iNuTransaction.Lock(_dataSource);
						// The effective ratios are passed as a callback, so
						// FluidSourceHelper.GetEffectivePhaseRatios runs only if
						// TrySetOverridePhaseRatios invokes it.
						_dataSource.TrySetOverridePhaseRatios(value, () => FluidSourceHelper.GetEffectivePhaseRatios(_dataSource, _model));
						iNuTransaction.Commit();
					}
					OnPropertyChanged("UseFluidOverrides");
				}
			}
		}
		public GasWaterRatioType UseWaterRatio
		{
			get
			{
				if (_dataSource != null)
				{
					return _dataSource.UseWaterRatio;
				}
				return GasWaterRatioType.WGR;
			}
			set
			{
				// The enum is compared exactly, while the double properties below use
				// DataHelper.AlmostEqual to skip writes within its tolerance.
				if (_dataSource != null && _dataSource.UseWaterRatio != value)
				{
					using (INuTransaction iNuTransaction = NuDataManager.NewTransaction())
					{
						iNuTransaction.Lock(_dataSource);
						_dataSource.UseWaterRatio = value;
						iNuTransaction.Commit();
					}
					OnPropertyChanged("UseWaterRatio");
				}
			}
		}
		[UnitMeasurement("Water_Cut")]
		public double WaterCut
		{
			get
			{
				if (_dataSource != null)
				{
					return _dataSource.WaterCut;
				}
				return double.NaN;
			}
			set
			{
				// Each double setter follows the same steps: skip near-equal values, lock the
				// source in a new transaction, assign, commit, then notify.
				if (_dataSource != null && !DataHelper.AlmostEqual(_dataSource.WaterCut, value))
				{
					using (INuTransaction iNuTransaction = NuDataManager.NewTransaction())
					{
						iNuTransaction.Lock(_dataSource);
						_dataSource.WaterCut = value;
						iNuTransaction.Commit();
					}
					OnPropertyChanged("WaterCut");
				}
			}
		}
		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double GWR
		{
			get
			{
				if (_dataSource != null)
				{
					return _dataSource.GWR;
				}
				return double.NaN;
			}
			set
			{
				if (_dataSource != null && !DataHelper.AlmostEqual(_dataSource.GWR, value))
				{
					using (INuTransaction iNuTransaction = NuDataManager.NewTransaction())
					{
						iNuTransaction.Lock(_dataSource);
						_dataSource.GWR = value;
						iNuTransaction.Commit();
					}
					OnPropertyChanged("GWR");
				}
			}
		}
		[UnitMeasurement("Liquid_To_Gas_Ratio")]
		public double WGR
		{
			get
			{
				if (_dataSource != null)
				{
					return _dataSource.WGR;
				}
				return double.NaN;
			}
			set
			{
				if (_dataSource != null && !DataHelper.AlmostEqual(_dataSource.WGR, value))
				{
					using (INuTransaction iNuTransaction = NuDataManager.NewTransaction())
					{
						iNuTransaction.Lock(_dataSource);
						_dataSource.WGR = value;
						iNuTransaction.Commit();
					}
					OnPropertyChanged("WGR");
				}
			}
		}
		public GasOilRatioType UseGasRatio
		{
			get
			{
				if (_dataSource != null)
				{
					return _dataSource.UseGasRatio;
				}
				return GasOilRatioType.GLR;
			}
			set
			{
				if (_dataSource != null && _dataSource.UseGasRatio != value)
				{
					using (INuTransaction iNuTransaction = NuDataManager.NewTransaction())
					{
						iNuTransaction.Lock(_dataSource);
						_dataSource.UseGasRatio = value;
						iNuTransaction.Commit();
					}
					OnPropertyChanged("UseGasRatio");
				}
			}
		}
		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double GLR
		{
			get
			{
				if (_dataSource != null)
				{
					return _dataSource.GLR;
				}
				return double.NaN;
			}
			set
			{
				if (_dataSource != null && !DataHelper.AlmostEqual(_dataSource.GLR, value))
				{
					using (INuTransaction iNuTransaction = NuDataManager.NewTransaction())
					{
						iNuTransaction.Lock(_dataSource);
						_dataSource.GLR = value;
						iNuTransaction.Commit();
					}
					OnPropertyChanged("GLR");
				}
			}
		}
		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double GOR
		{
			get
			{
				if (_dataSource != null)
				{
					return _dataSource.GOR;
				}
				return double.NaN;
			}
			set
			{
				if (_dataSource != null && !DataHelper.AlmostEqual(_dataSource.GOR, value))
				{
					using (INuTransaction iNuTransaction = NuDataManager.NewTransaction())
					{
						iNuTransaction.Lock(_dataSource);
						_dataSource.GOR = value;
						iNuTransaction.Commit();
					}
					OnPropertyChanged("GOR");
				}
			}
		}
		[UnitMeasurement("Liquid_To_Gas_Ratio")]
		public double LGR
		{
			get
			{
				if (_dataSource != null)
				{
					return _dataSource.LGR;
				}
				return double.NaN;
			}
			set
			{
				if (_dataSource != null && !DataHelper.AlmostEqual(_dataSource.LGR, value))
				{
					using (INuTransaction iNuTransaction = NuDataManager.NewTransaction())
					{
						iNuTransaction.Lock(_dataSource);
						_dataSource.LGR = value;
						iNuTransaction.Commit();
					}
					OnPropertyChanged("LGR");
				}
			}
		}
		[UnitMeasurement("Liquid_To_Gas_Ratio")]
		public double OGR
		{
			get
			{
				if (_dataSource != null)
				{
					return _dataSource.OGR;
				}
				return double.NaN;
			}
			set
			{
				if (_dataSource != null && !DataHelper.AlmostEqual(_dataSource.OGR, value))
				{
					using (INuTransaction iNuTransaction = NuDataManager.NewTransaction())
					{
						iNuTransaction.Lock(_dataSource);
						_dataSource.OGR = value;
						iNuTransaction.Commit();
					}
					OnPropertyChanged("OGR");
				}
			}
		}
		public override string Title => string.Empty;
		public OverridePhaseRatioViewModel(IOverrideFluidSource overridePhaseRatios, Model model)
		{
			_dataSource = overridePhaseRatios;
			_model = model;
			// The subscription is made on the ModelItem resolved from the source's DurableId, not
			// on the source object itself.
			ModelItem resolve = FacadeAccessor.Resolve<ModelItem>(_dataSource.DurableId);
			RegisterSubscription(new DomainObjectChangedSubscription(resolve, DataSource_Changed, false));
			// Validation errors are only collected when a validation service is registered;
			// without one the error map stays empty.
			IValidationService service = ServiceDirectory.GetService<IValidationService>();
			if (service != null)
			{
				RegisterSubscription(new ValidationCompletedSubscription(service, ValidationService_ValidationCompleted, false));
			}
		}
		protected override string GetPropertyError(string propertyName)
		{
			// Messages from the last validation run take precedence over whatever the base class
			// reports for the same property.
			if (_propertyErrors.ContainsKey(propertyName))
			{
				return _propertyErrors[propertyName];
			}
			return base.GetPropertyError(propertyName);
		}
		private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			var propertyNames = e.PropertyNames;
			foreach (string text in propertyNames)
			{
				// Only these ten names are forwarded; any other changed property on the source
				// raises no notice here.
				switch (text)
				{
				case "UseFluidOverrides":
				case "WaterCut":
				case "GWR":
				case "WGR":
				case "LGR":
				case "OGR":
				case "GOR":
				case "GLR":
				case "UseWaterRatio":
				case "UseGasRatio":
					OnPropertyChanged(text);
					break;
				}
			}
		}
		protected virtual void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
		{
			// Both error stores are cleared first, so errors from an earlier run disappear even
			// when the new run reports none.
			_propertyErrors.Clear();
			base.Errors.Clear();
			if (e.Issues == null)
			{
				// With no issue list, it returns before scheduling the refresh, so bound
				// properties are not re-notified.
				return;
			}
			// Issues are matched by reference to this exact source object; issues owned by other
			// objects are ignored.
			IEnumerable<ValidationIssue> enumerable = e.Issues.Where((ValidationIssue x) => x.PropertyOwner == _dataSource);
			foreach (ValidationIssue item in enumerable)
			{
				string property = item.Property;
				// The indexer overwrites, so if two issues name the same property, the later
				// message is the one kept.
				_propertyErrors[property] = item.Message;
			}
			// The refresh is queued on the dispatcher at Background priority rather than run
			// inline within the validation callback.
			BeginInvoke(TriggerValidationErrors, System.Windows.Threading.DispatcherPriority.Background);
		}
		private void TriggerValidationErrors()
		{
			string[] array = propNames;
			foreach (string propertyName in array)
			{
				// Raising the change makes the binding query GetPropertyError again, which now
				// returns the new message or none.
				OnPropertyChanged(propertyName);
			}
		}
	}
}
