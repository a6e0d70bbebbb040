/*
 * Pairs a Unit with a UnitSystem to give the unit's name for that system.
 */
namespace Velroren.Production.Ofm.Api
{
	public sealed class ConcreteUnit
	{
		internal ConcreteUnit(Unit parent, UnitSystem system)
		{
			this.Unit = parent;
			this.UnitSystem = system;
		}

		public Unit Unit
		{ get; private set; }

		public string Name
		{
			// Metric returns MetricName, and any other UnitSystem value, not just English, returns
			// EnglishName.
			get
			{
				if (this.IsMetric)
				{
					return this.Unit.MetricName;
				}
				return this.Unit.EnglishName;
			}
		}

		public UnitSystem UnitSystem
		{ get; private set; }

		public bool IsMetric
		{
			get
			{
				return this.UnitSystem == UnitSystem.Metric;
			}
		}

		public bool IsEnglish
		{
			get
			{
				return this.UnitSystem == UnitSystem.English;
			}
		}
	}
}
