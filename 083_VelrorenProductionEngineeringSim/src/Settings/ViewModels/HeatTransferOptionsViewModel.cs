using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
	using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;

	/// <summary>
	/// Wraps one HeatTransferOptions object for editing; the item is null for the default options,
	/// and the model is watched so hydrate availability can be refreshed.
	/// </summary>
	public class HeatTransferOptionsViewModel : DomainObjectViewModel<HeatTransferOptions>
	{
		private readonly IValidationService _validationService;
		private readonly NamedItem _item;
		private readonly bool _isDefault;
		private Model _model;

		/// <summary>
		/// Both lists are built once per process from the enum values, in declaration order, and
		/// are shared by every instance as combo box sources.
		/// </summary>
		static HeatTransferOptionsViewModel()
		{
			BurialMethods = new List<PipeBurialMethod>();
			foreach (PipeBurialMethod value in Enum.GetValues(typeof(PipeBurialMethod)))
			{
				BurialMethods.Add(value);
			}

			FilmCoeffMethods = new List<FilmCoeffMethod>();
			foreach (FilmCoeffMethod value in Enum.GetValues(typeof(FilmCoeffMethod)))
			{
				FilmCoeffMethods.Add(value);
			}
		}

		/// <summary>
		/// Class initializer.
		/// </summary>
		/// <param name="heatTransferOptions">Domain object heatTransferOptions.</param>
		public HeatTransferOptionsViewModel(HeatTransferOptions heatTransferOptions, NamedItem item, Model model, bool isDefault)
			: this(heatTransferOptions, item, model, isDefault, ServiceDirectory.GetService<IValidationService>())
		{
		}

		/// <summary>
		/// Class initializer.
		/// </summary>
		/// <param name="heatTransferOptions">Domain object heatTransferOptions.</param>
		public HeatTransferOptionsViewModel(HeatTransferOptions heatTransferOptions, NamedItem item, Model model, bool isDefault, IValidationService validationService)
			: base(heatTransferOptions)
		{
			// Only the validation service is checked; item and model may be null, and every later
			// use of them guards for that.
			if (validationService == null) throw new ArgumentNullException("validationService");
			_validationService = validationService;

			_item = item;
			_isDefault = isDefault;
			_model = model;
			// The subscription is registered with the base class, so it is released together with
			// this view model rather than by hand.
			RegisterSubscription(new DomainObjectChangedSubscription(_model, Model_Changed));
		}

		#region Event handlers

        /// <summary>
        /// Event handler for changes in model
        /// </summary>
        private void Model_Changed(object sender, DomainObjectChangeEventArgs args)
        {
            // Hydrate availability is read from the model, so a fluid type change has to re-raise
            // it for bindings to refresh.
            if (args.PropertyNames.Contains("FluidType"))
            {
                OnPropertyChanged("IsHydrateSubcoolCalcOptionAvailable");
            }
        }

		#endregion Event handlers

		/// <summary>
		/// All possible methods of Pipe Burial.
		/// </summary>
		public static IList<PipeBurialMethod> BurialMethods { get; private set; }

		/// <summary>
		/// Selected Pipe Burial Method.
		/// </summary>
		public PipeBurialMethod BurialMethod
		{
			get
			{
				return DataSource.BurialMethod;
			}
			set
			{
				if (DataSource.BurialMethod != value)
				{
					// The write goes through SetValue rather than straight to the domain object,
					// so the change is made by the base class.
					SetValue("BurialMethod", () => DataSource.BurialMethod = value);
					OnPropertyChanged("BurialMethod");
				}
			}
		}

		/// <summary>
		/// All the possible Film Coefficient methods.
		/// </summary>
		public static IList<FilmCoeffMethod> FilmCoeffMethods { get; private set; }

		/// <summary>
		/// Selected Film Coefficient Method.
		/// </summary>
		public FilmCoeffMethod FilmMethod
		{
			get
			{
				return DataSource.FilmMethod;
			}
			set
			{
				if (DataSource.FilmMethod != value)
				{
					SetValue("FilmMethod", () => DataSource.FilmMethod = value);
					OnPropertyChanged("FilmMethod");
				}
			}
		}

		/// <summary>
		/// U Value Multiplier.
		/// </summary>
		[DefaultValue(1)]
		public double UValueMultiplier
		{
			get
			{
				return DataSource.UValueMultiplier;
			}
			set
			{
				// A tolerant compare keeps a value that differs only by rounding from writing and
				// queueing validation again.
				if (!DataSource.UValueMultiplier.AlmostEqual(value))
				{
					var test = 0.0;
					// The TryParse round-trip through ToString is what gates the write; validation
					// is queued whether or not the write happened.
					if (double.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out test))
					{
						SetValue("UValueMultiplier", () => DataSource.UValueMultiplier = value);
					}
					ValidateItem();
				}
			}
		}

		/// <summary>
		/// Enable hydrate subcool calculation.
		/// </summary>
		public bool EnableHydrateSubcoolCalc
		{
			get
			{
				return DataSource.EnableHydrateSubcoolCalc;
			}
			set
			{
				// Unlike the other setters, no PropertyChanged is raised here; listeners rely on
				// the base class or on domain change events.
				if (DataSource.EnableHydrateSubcoolCalc != value)
				{
					SetValue("EnableHydrateSubcoolCalc", () => DataSource.EnableHydrateSubcoolCalc = value);
				}
			}
		}

		/// <summary>
		/// Permits the Hydrate Calculation Option to be Available
		/// </summary>
		public bool IsHydrateSubcoolCalcOptionAvailable
		{
			get
			{
				if (_model != null
                    && _model.IsHydrateCalculationAvailable)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Validate the HeatTransferOptions entity.
		/// </summary>
		private void ValidateItem()
		{
			// An item-specific set validates its own item; the default set has no item, so the
			// whole model is queued instead. A non-default set with a null item queues nothing.
			if (_item != null)
			{
				_validationService.QueueInToBeValidatedItem(_item);
			}
			else if (_isDefault)
			{
				_validationService.QueueInToBeValidatedItem(_model);
			}
		}

		/// <summary>
		/// Clean up any resources used.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; 
		/// False to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Dropping the model reference on dispose keeps the getter above returning false
				// afterwards.
				_model = null;
			}
			base.Dispose(disposing);
		}
	}
}
