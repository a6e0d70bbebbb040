namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
	using Velroren.Production.Engineering.Common;
	using Velroren.Production.Engineering.GeographicalNetwork.Views;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.StandardDomain;
	using Velroren.Production.Engineering.Views;
	using System;
	using Services;

	public class EquipmentLocationViewModel : NamedItemViewModel
	{
		#region Constructors

		public EquipmentLocationViewModel(IGeographicNode equipment, ICoordinateConversionService coordinateConversionService, Velroren.Production.Engineering.Common.Services.IPresentationService presentationService, IValidationService validationService)
			: base(FacadeAccessor.Resolve<NamedItem>(equipment.Key))
		{
			this.coordinateConversionService = coordinateConversionService;
			this.presentationService = presentationService;
			this.validationService = validationService;

			SetEquipment(equipment);
		}

		#endregion Constructors

		#region Properties

		[UnitMeasurement("Elevation")]
		public double Elevation
		{
			get { return (Equipment.HasPhysicalLocation) ? Equipment.PhysicalLocation.Z : double.NaN; }
		}

		public IGeographicNode Equipment { get; private set; }

		[UnitMeasurement("Latitude")]
		public double Latitude
		{
			get { return latitude; }
			set
			{
				if (DataHelper.AlmostEqual(latitude, value, DataHelper.MapTolerance))
					return;

				latitude = value;
				OnPropertyChanged("Latitude");
				UpdateLatitudeLongitude();
			}
		}

		[UnitMeasurement("Longitude")]
		public double Longitude
		{
			get { return longitude; }
			set
			{
				if (DataHelper.AlmostEqual(longitude, value, DataHelper.MapTolerance))
					return;

				longitude = value;
				OnPropertyChanged("Longitude");
				UpdateLatitudeLongitude();
			}
		}

		public override string Title
		{
			get
			{
				return "";
			}
		}

		internal void SetEquipment(IGeographicNode equipment)
		{
			Equipment = equipment;

			if (Equipment == null || !Equipment.HasPhysicalLocation || DataHelper.IsNaN(Equipment.PhysicalLocation.X) || DataHelper.IsNaN(Equipment.PhysicalLocation.Y))
			{
				latitude = double.NaN;
				longitude = double.NaN;

				OnPropertyChanged(() => Longitude);
				OnPropertyChanged(() => Latitude);
				OnPropertyChanged(() => Elevation);
				return;
			}

			coordinateConversionService.ConvertFromProjectedToSIUnit(Equipment.PhysicalLocation.X, Equipment.PhysicalLocation.Y, out longitude, out latitude);

			OnPropertyChanged(() => Longitude);
			OnPropertyChanged(() => Latitude);
			OnPropertyChanged(() => Elevation);
		}

		#endregion Properties

		protected override string GetPropertyError(string propertyName)
		{
			// get error from the base class
			var baseError = base.GetPropertyError(propertyName);

			// build the object and validate it
			var error = validationService.ValidateProperty(this.GetType(), propertyName, GetPropertyValue(propertyName), false);
			if (error != null)
			{
				ValidationIssueMessageHelper.FormatValidationMessage(error);
				baseError = error.Message;
			}

			return baseError;
		}

		#region Private methods

		/// <summary>
		/// 2 equal sign makes the UnitManager wrongly evaluate it to -180.
		/// Hence adding tolerance to the condition check.
		/// </summary>
		/// <param name="longitude">The logitude value in radian.</param>
		/// <param name="latitude">The latitude value in radian.</param>
		/// <param name="x">Projected x value.</param>
		/// <param name="y">Projected y value.</param>
		private void ConvertLongitudeLatitudeToProjected(double longitude, double latitude, out double x, out double y)
		{
			if (Math.Abs(longitude - PI_UPPER_BOUND) < floatEpsilon)
				longitude = HALF_TAU;
			else if (Math.Abs(longitude - -PI_UPPER_BOUND) < floatEpsilon)
				longitude = -HALF_TAU;

			coordinateConversionService.ConvertFromSIUnitToProjected(longitude, latitude, out x, out y);
		}

		private object GetPropertyValue(string propName)
		{
			const string longitudeProp = "Longitude";
			const string latitudeProp = "Latitude";

			if (propName == XorTextHelper.ApplyXor("", 57551))
				return base.GetValue(propName);

			switch (propName)
			{
				case longitudeProp:
					{
						return Longitude;
					}
				case latitudeProp:
					{
						return Latitude;
					}
				default:
					{
						return double.NaN;
					}
			}
		}

		private void UpdateLatitudeLongitude()
		{
			if (DataHelper.IsNaNOrInfinity(Latitude) || DataHelper.IsNaNOrInfinity(Longitude))
				return;

			if (!string.IsNullOrEmpty(GetPropertyError("Longitude")) || !string.IsNullOrEmpty(GetPropertyError("Latitude")))
				return;

			try
			{
				double x, y;
				ConvertLongitudeLatitudeToProjected(Longitude, Latitude, out x, out y);
				presentationService.SetPhysicalNodeLocation(Equipment.Key, new GeographicPoint(x, y), null);
			}
			catch (Exception)
			{
			}
		}

		#endregion Private methods

		#region Fields

		private double latitude;
		private double longitude;

		private readonly ICoordinateConversionService coordinateConversionService;
		private readonly Velroren.Production.Engineering.Common.Services.IPresentationService presentationService;
		private readonly IValidationService validationService;

		// On convertion with UnitManager: 
		// +PI = -180, -PI = -180. It does not follow these later.
		// Because of that, we need to make this tweek else it will
		// be handled by the floating point calculation to be 2 functions.
		// Example:
		// [API] return pi and -pi convert to SI, it becomes 180
		// [View Model] Convert value to degree for display => Get -180
		// [View Model] Convert value to SI unit => Get -180 => chance of error
		private const double floatEpsilon = 0.000000000000001;
		private const double HALF_TAU = Math.PI;
		private const double PI_UPPER_BOUND = 3.141592653589794;

		#endregion Fields
	}
}
