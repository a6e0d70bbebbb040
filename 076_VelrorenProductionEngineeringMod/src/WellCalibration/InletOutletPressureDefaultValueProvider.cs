/*
 * Default value provider for the inlet and outlet pressure and temperature test parameters;
 * DefaultValue is always NaN, so it never offers a default. SetPropertyKeyAndNamedItem binds it to
 * a well head and key, and rejects any other item with an ArgumentException whose message is the
 * resource name rather than its text. isValid then accepts the inlet keys for injection wells and
 * the outlet keys for all other wells. Clone returns an unbound instance, so the copy must be
 * bound again.
 */
using System;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	public class InletOutletPressureDefaultValueProvider : ITestDefaultValueProvider, ICloneable
	{
		protected string _propertyKeyConstant;
		private WellHead _wellHead;

		public void SetPropertyKeyAndNamedItem(NamedItem item, string propertyKey)
		{
			var wellHead = item as WellHead;
			if (wellHead == null)
			{
				throw new ArgumentException(nameof(CoreStrings.WellCalibractionParameterProviderNotNamedItem));
			}
			this._wellHead = wellHead;
			this._propertyKeyConstant = propertyKey;
		}

		public double DefaultValue
		{
			get
			{
				return double.NaN;
			}
		}

		/// <summary>
		/// Requires SetPropertyKeyAndNamedItem to have run first, since it reads the bound well
		/// head and key.
		/// </summary>
		public bool isValid()
		{
			if (this._wellHead.IsInjection)
			{
				return _propertyKeyConstant.Equals(nameof(CoreStrings.WellCalibrationParameter_Inlet_Pressure)) || _propertyKeyConstant.Equals(nameof(CoreStrings.WellCalibrationParameter_Inlet_Temperature));
			}
			else
			{
				return _propertyKeyConstant.Equals(nameof(CoreStrings.WellCalibrationParameter_Outlet_Pressure)) || _propertyKeyConstant.Equals(nameof(CoreStrings.WellCalibrationParameter_Outlet_Temperature));
			}
		}

		#region ICloneable

		public Object Clone()
		{
			return new InletOutletPressureDefaultValueProvider();
		}

		#endregion
	}
}
