/*
 * Gives the default for the fixed-port injection rate test parameter. It returns the gas lift
 * injection's GasRate only when the injection is of the InjectionGasRate type and the key is the
 * FixedPorts_InjectionRate resource name, and NaN in every other case. Clone returns a new
 * instance with nothing taken from this one.
 */
using System;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	public class GasLiftFixedInjectionPortsTestParameterDefaultValueProvider : NamedItemTestParameterDefaultValueProvider<GasLiftInjection>
	{
		public override double DefaultValue
		{
			get
			{
				if (NamedItem.GasLiftType == GasLiftType.InjectionGasRate && PropertyKeyConstant.Equals(nameof(CoreStrings.WellCalibrationParameter_FixedPorts_InjectionRate)))
				{
					return this.NamedItem.GasRate;
				}
				return double.NaN;
			}
		}

		public override Object Clone()
		{
			return new GasLiftFixedInjectionPortsTestParameterDefaultValueProvider();
		}
	}
}
