/*
 * Carries two well-level doubles, diameter and fluid density, as an Avro specific record. Get and
 * Put map position 0 to WellDiameter and position 1 to WellFluidDensity, following the order of
 * the embedded schema.
 */
namespace Velroren.Production.EngineService.SPAN
{
	using Avro;
	using Avro.Specific;

	public class WellData : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""WellData"",""namespace"":""Velroren.Production.EngineService.SPAN"",""fields"":[{""name"":""WellDiameter"",""type"":""double""},{""name"":""WellFluidDensity"",""type"":""double""}]}");
		public virtual Schema Schema
		{
			get
			{
				return WellData._SCHEMA;
			}
		}
		private double _WellDiameter;
		private double _WellFluidDensity;
		public double WellDiameter
		{
			get
			{
				return this._WellDiameter;
			}
			set
			{
				this._WellDiameter = value;
			}
		}
		public double WellFluidDensity
		{
			get
			{
				return this._WellFluidDensity;
			}
			set
			{
				this._WellFluidDensity = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.WellDiameter;
				case 1: return this.WellFluidDensity;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Each value must be a boxed double; any other type or null fails unboxing. Any position
		/// other than 0 or 1 throws AvroRuntimeException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.WellDiameter = (double)fieldValue; break;
				case 1: this.WellFluidDensity = (double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
