/*
 * Presents a flow control valve model for editing, in either user-defined mode (IsGeneric true) or
 * catalog mode. Every write goes through TransactionHelper.InsideTransaction, on either DataSource
 * or its ValveCatalogData, and then raises change notifications for the property and for any
 * values derived from it. A domain change subscription forwards the model's own change
 * notifications back to the bound view. The catalog command opens a modal selector and copies the
 * chosen valve into ValveCatalogData in one transaction. GetPropertyError decides which error each
 * bound property shows, depending on the property and the current mode.
 */
using System.Windows.Media;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using System.Collections.Immutable;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Views.Catalog;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System;

namespace Velroren.Production.Engineering.Views.Well
{
	public class FlowControlValveViewModel : DomainObjectPropertyBagViewModel<FlowControlValve>, IPelriTecNavigateFromValidation
	{
		private readonly IViewService _viewService;
		private readonly ICatalogDataService _catalogDataService;
		/// <summary>
		/// GetRelevantIssues uses these names as a filter, so only validation issues on the four
		/// maximum-flow properties reach this view model.
		/// </summary>
		private readonly IReadOnlyList<string> viewModelProperties = new List<string>()
		{
			"MaxLiquidFlowThroughValve",
			"MaxGasFlowThroughValve",
			"MaxWaterFlowThroughValve",
			"MaxMassFlowThroughValve"
		};
		public FlowControlValveViewModel (FlowControlValve model)
			: base (model)
		{
			_viewService = ServiceDirectory.GetService<IViewService>();
			_catalogDataService = ServiceDirectory.GetService<ICatalogDataService>();

			// LocationViewModel is created only when the model's location is a DownholeLocation;
			// for any other location it stays null.
			if (model.Location is DownholeLocation location)
			{
				LocationViewModel = RegisterContent(new DownholeEquipmentLocationViewModel(location, model));
			}
			
			// InputMethods is static, so each new instance replaces the collection that every
			// instance shares.
			InputMethods = new ObservableCollection<FlowControlValveInputMethod>() { FlowControlValveInputMethod.UserDefinedValues, FlowControlValveInputMethod.UseCatalogData };
			FCValveCatalogCommand = new RelayCommand(LaunchFCValveCatalog);

			// The model is queued for validation, and the returned object is registered with this
			// view model in the same way as LocationViewModel.
			RegisterContent(validationService.QueueInActiveRootItemList(model));
			RegisterSubscription(new DomainObjectChangedSubscription(model, DataSource_Changed));
		}

		public DownholeEquipmentLocationViewModel LocationViewModel { get; }

		public override ImageSource Image
		{
			get
			{
				return ImageKey.FCV.ToImageSource(ImageSizes.Size16);
			}
		}
		public static ObservableCollection<FlowControlValveInputMethod> InputMethods { get; set; }
		public ICommand FCValveCatalogCommand { get; }
		public FlowControlValveInputMethod ValveMode
		{
			get
			{
				// The mode is not stored here; it is derived from IsGeneric every time, so a
				// change of IsGeneric made elsewhere changes it too.
				return ((DataSource.IsGeneric) ? FlowControlValveInputMethod.UserDefinedValues : FlowControlValveInputMethod.UseCatalogData);
			}
			set
			{
				TransactionHelper.InsideTransaction(DataSource, delegate(INuTransaction tn)
				{
					DataSource.IsGeneric = (value == FlowControlValveInputMethod.UserDefinedValues);
				});
				// IsSpecificValve and IsGenericValve are both computed from ValveMode, so they
				// must be re-raised with it.
				OnPropertyChanged(nameof(ValveMode));
				OnPropertyChanged(nameof(IsSpecificValve));
				OnPropertyChanged(nameof(IsGenericValve));
			}
		}

		public bool IsSpecificValve => ValveMode == FlowControlValveInputMethod.UseCatalogData;
		public bool IsGenericValve => ValveMode == FlowControlValveInputMethod.UserDefinedValues;

		public bool NumberOfPortsIsVisible => DataSource.GenericValveOption == GenericValveOptions.PortDiameter;

		public string Manufacturer => DataSource.ValveCatalogData.Manufacturer;
		public string Type => DataSource.ValveCatalogData.Type;
		public string Model => DataSource.ValveCatalogData.Model;

		public double NominalDiameter => DataSource.ValveCatalogData.NominalDiameter;
		public double OpeningArea => DataSource.ValveCatalogData.OpeningArea;

		/// <summary>
		/// This is false in user-defined mode even when catalog data holds a selected coefficient.
		/// </summary>
		public bool IsValveSelected => IsSpecificValve && DataSource.ValveCatalogData.SelectedValveCoefficient() != null;
		public MaximumFcvFlowRateType MaxFlowRateType
		{
			get => DataSource.MaxFlowRateType;
			set
			{
				// Setting the current value again opens no transaction and raises no notification.
				if (value != DataSource.MaxFlowRateType)
				{
					TransactionHelper.InsideTransaction(DataSource, delegate (INuTransaction tn)
					{
						DataSource.MaxFlowRateType = value;
					});
					OnPropertyChanged(nameof(MaxFlowRateType));
				}
			}
		}

		public override Dictionary<object, string> PropNamesMapCollection
		{
			get 
			{ 
				// The field is static, so the map is built on the first read and then shared by
				// all instances. It maps enum values of both MaximumFcvFlowRateType and
				// GenericValveOptions to model property names.
				if (_propNamesMapCollection == null)
				{
					_propNamesMapCollection = new Dictionary<object, string>()
				{
					{ MaximumFcvFlowRateType.LiquidFlowRate, "MaxLiquidFlowThroughValve" },
					{ MaximumFcvFlowRateType.WaterFlowRate, "MaxWaterFlowThroughValve" },
					{ MaximumFcvFlowRateType.GasFlowRate, "MaxGasFlowThroughValve" },
					{ MaximumFcvFlowRateType.MassFlowRate, "MaxMassFlowThroughValve" },
					{ GenericValveOptions.EquivalentChokeArea, "EquivalentChokeArea" },
					{ GenericValveOptions.PortDiameter, "PortDiameter" }
				};
				}
				return _propNamesMapCollection;
			}
		}

		public double LiquidFlowCoefficient
		{
			// The getter reads ActualLiquidFlowCoefficient, but the setter writes
			// LiquidFlowCoefficient. In catalog mode the setter drops the value and raises
			// nothing.
			get { return DataSource.ActualLiquidFlowCoefficient; }
			set
			{
				if (IsGenericValve)
				{
					TransactionHelper.InsideTransaction(DataSource, delegate (INuTransaction tn)
					{
						DataSource.LiquidFlowCoefficient = value;
					});
					OnPropertyChanged(nameof(LiquidFlowCoefficient));
				}
			}
		}

		public double GasFlowCoefficient
		{
			get { return DataSource.ActualGasFlowCoefficient; }
			set
			{
				if (IsGenericValve)
				{
					TransactionHelper.InsideTransaction(DataSource, delegate (INuTransaction tn)
					{
						DataSource.GasFlowCoefficient = value;
					});
					OnPropertyChanged(nameof(GasFlowCoefficient));
				}
			}
		}

		public int SelectedValvePosition
		{
			get => DataSource.ValveCatalogData.Position;
			set
			{
				// The transaction is scoped to ValveCatalogData rather than to DataSource, as in
				// LaunchFCValveCatalog.
				TransactionHelper.InsideTransaction(DataSource.ValveCatalogData, delegate (INuTransaction tn)
				{
					DataSource.ValveCatalogData.Position = value;
				});
				// The opening area and both coefficients are re-raised after every position
				// change.
				RefreshAfterPositionSelection();
			}
		}

		/// <summary>
		/// If ValveCatalogData is null, this returns an empty list rather than null.
		/// </summary>
		public IEnumerable<int> ValvePositions => DataSource.ValveCatalogData?.Positions ?? ImmutableList<int>.Empty;
		protected override bool SupportsValidationSystemErrors => true;
		protected override IEnumerable<string> ViewModelProperties { get => viewModelProperties; }

		/// <summary>
		/// This returns false whenever the two names differ. Otherwise a double counts as missing
		/// when it is NaN, an int when it is int.MinValue, and anything else when it is null; an
		/// empty string is not missing. For example, ("NominalDiameter", "NominalDiameter", NaN)
		/// returns true.
		/// </summary>
		private bool MissingRequiredValue(string propertyName, string property, object value)
		{
			if (!string.Equals(propertyName, property))
			{
				return false;
			}
			if (value is double)
			{
				var val = (double)value;
				return double.IsNaN(val);
			}
			if (value is int)
			{
				var val = (int)value;
				return val == int.MinValue;
			}
			return value == null;
		}

		protected override IEnumerable<ValidationIssue> GetRelevantIssues(ValidateArgs e)
		{
			// Issue owners are compared by reference, so an issue raised on ValveCatalogData or on
			// another object is dropped even if its property name matches.
			var validationIssues = e.Issues.Where(x => Object.ReferenceEquals(x.PropertyOwner, DataSource)
							&& ViewModelProperties.Contains(x.Property)).ToList();
			return validationIssues;
		}

		protected override string GetPropertyError(string propertyName)
		{
			// These checks run first, in either mode. For example, OpeningArea equal to NaN yields
			// MustBeSpecified even when the valve is user-defined.
			if (MissingRequiredValue(propertyName, nameof(Manufacturer), Manufacturer)
				|| MissingRequiredValue(propertyName, nameof(Type), Type)
				|| MissingRequiredValue(propertyName, nameof(Model), Model)
				|| MissingRequiredValue(propertyName, nameof(NominalDiameter), NominalDiameter)
				|| MissingRequiredValue(propertyName, nameof(SelectedValvePosition), SelectedValvePosition)
				|| MissingRequiredValue(propertyName, nameof(OpeningArea), OpeningArea)
				|| MissingRequiredValue(propertyName, nameof(LiquidFlowCoefficient), LiquidFlowCoefficient)
				|| MissingRequiredValue(propertyName, nameof(GasFlowCoefficient), GasFlowCoefficient))
			{
				return CoreStrings.MustBeSpecified;
			}

			if (propertyName == "CriticalPressureRatio")
			{
				// CriticalPressureRatio always defers to the base, in either mode.
				return base.GetPropertyError(propertyName);
			}

			if (propertyName == "MaxLiquidFlowThroughValve" ||
				propertyName == "MaxWaterFlowThroughValve" ||
				propertyName == "MaxGasFlowThroughValve" ||
				propertyName == "MaxMassFlowThroughValve")
			{
				// An entry in propertyErrors takes precedence over the base error for the four
				// maximum-flow properties.
				if (!propertyErrors.ContainsKey(propertyName))
				{
					return base.GetPropertyError(propertyName);
				}
				return propertyErrors[propertyName];
			}

			// Any other property shows base errors only in user-defined mode; in catalog mode it
			// shows an empty string.
			if (DataSource.IsGeneric)
			{
				return base.GetPropertyError(propertyName);
			}

			return string.Empty;
		}

		public bool NavigateTo(ValidationIssue issue)
		{
			// This reports success without doing anything else.
			return true;
		}

		private void LaunchFCValveCatalog(object parameter)
		{
			Utilities.SetCursor(true);
			var catalogVM = new FCValveCatalogSelectorViewModel(_catalogDataService);
			var validConfig = _viewService.ShowDialog<FCValveCatalogSelectorView>(catalogVM, DialogMode.Modal);
			// If the dialog is cancelled, the cursor is reset and the model is left unchanged.
			if (!validConfig)
			{
				Utilities.SetCursor(false);
				return; 
			}
			Utilities.SetCursor(false);
			var selectedFcValve = catalogVM.SelectedFCValve;
			TransactionHelper.InsideTransaction(DataSource.ValveCatalogData, delegate (INuTransaction tn)
			{
				DataSource.ValveCatalogData.Manufacturer = selectedFcValve.Manufacturer;
				DataSource.ValveCatalogData.Type = selectedFcValve.Type;
				DataSource.ValveCatalogData.Model = selectedFcValve.Model;
				DataSource.ValveCatalogData.NominalDiameter = selectedFcValve.NominalDiameter;
				// All five writes happen in one transaction. The coefficients come from a
				// ValveCoefficientsHandler built from the selected valve, and the call name says
				// the position is reset.
				DataSource.ValveCatalogData.SetCoefficientsAndResetPosition(new ValveCoefficientsHandler(selectedFcValve).Coefficients);
			});
			RefreshAfterCatalogSelection();
		}

		private void RefreshAfterCatalogSelection()
		{
			OnPropertyChanged(nameof(Manufacturer));
			OnPropertyChanged(nameof(Type));
			OnPropertyChanged(nameof(Model));
			OnPropertyChanged(nameof(NominalDiameter));
			OnPropertyChanged(nameof(ValvePositions));
			OnPropertyChanged(nameof(IsValveSelected));

			// The catalog fields are raised first; the position and the values that depend on it
			// then go through the same path as a direct position change.
			RefreshAfterPositionSelection();
		}

		private void RefreshAfterPositionSelection()
		{
			OnPropertyChanged(nameof(SelectedValvePosition));
			OnPropertyChanged(nameof(OpeningArea));
			OnPropertyChanged(nameof(LiquidFlowCoefficient));
			OnPropertyChanged(nameof(GasFlowCoefficient));
		}
		/// <summary>
		/// Each changed model property name is re-raised as is, so view bindings with the same name
		/// update.
		/// </summary>
		private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			var propertyNames = e.PropertyNames;
			foreach (var propertyName in propertyNames)
			{
				OnPropertyChanged(propertyName);
				// An IsGeneric change also re-raises LiquidFlowCoefficient and GasFlowCoefficient,
				// whose names here differ from the Actual… properties they read.
				if (propertyName == nameof(DataSource.IsGeneric))
				{
					OnPropertyChanged(nameof(LiquidFlowCoefficient));
					OnPropertyChanged(nameof(GasFlowCoefficient));
				}
				else if (propertyName == nameof(DataSource.GenericValveOption))
				{
					// NumberOfPortsIsVisible is derived from GenericValveOption, so it is
					// re-raised when that changes.
					OnPropertyChanged(nameof(NumberOfPortsIsVisible));
				}
			}
		}

		/// <summary>
		/// The explicit interface member forwards to the IsDisposed property of this view model.
		/// </summary>
		bool IPelriTecNavigateFromValidation.IsDisposed => IsDisposed;
		private static Dictionary<object, string> _propNamesMapCollection;
	}
}
