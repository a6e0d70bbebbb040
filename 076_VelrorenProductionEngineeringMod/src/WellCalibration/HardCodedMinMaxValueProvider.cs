/*
 * Range provider that ignores the initial value and returns the two bounds fixed at construction.
 * For example, one built with 0 and 10 returns 0 and 10 for any input.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	public class HardCodedMinMaxValueProvider : IMinMaxValueProvider
	{
		private readonly double _minValue;
		private readonly double _maxValue;

		public HardCodedMinMaxValueProvider(double minValue, double maxValue)
		{
			this._minValue = minValue;
			this._maxValue = maxValue;
		}

		public double MinValue(double initialValue)
		{
			return this._minValue;
		}

		public double MaxValue(double initialValue)
		{
			return this._maxValue;
		}
	}
}
