/*
 * Carries one post-processed simulation value as an Avro specific record. It holds a Result made
 * of a variable type id and a value, plus four optional fields: locator, location offset, flow
 * direction and equipment id. Avro reads and writes it by field position through Schema, Get and
 * Put, with positions 0 to 4 matching the schema's field order. Every field except result is a
 * null union in the schema and a nullable type here.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public class PostProcessResult : ISpecificRecord
	{
		/// <summary>
		/// The nested Result's value field is a union of double, int, string and double array, so a
		/// decoded value can arrive as any of these four types.
		/// </summary>
		public static Schema _SCHEMA = Schema.Parse(@"{""type"":""record"",""name"":""PostProcessResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""result"",""type"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}},{""name"":""locator"",""type"":[""null"",{""type"":""enum"",""name"":""PointLocator"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GeomStart"",""GeomEnd"",""Neutral"",""SepDiscard"",""SepKeep"",""InjCasing"",""InjTubing"",""CompReservoir"",""NodalPoint""]}]},{""name"":""location_offset"",""type"":[""null"",""double""]},{""name"":""flow"",""type"":[""null"",{""type"":""enum"",""name"":""FlowDirection"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Forward"",""Reverse"",""None""]}]},{""name"":""equipment_id"",""type"":[""null"",""int""]}]}");
		private Result _result;
		/// <summary>
		/// Null stands for the null branch of the union; a set value is one of the nine
		/// PointLocator symbols.
		/// </summary>
		private PointLocator? _locator;
		private double? _location_offset;
		private FlowDirection? _flow;
		private int? _equipment_id;
		public virtual Schema Schema
		{
			get
			{
				return PostProcessResult._SCHEMA;
			}
		}
		public Result result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}

		public PointLocator? locator
		{
			get
			{
				return this._locator;
			}
			set
			{
				this._locator = value;
			}
		}

		public double? location_offset
		{
			get
			{
				return this._location_offset;
			}
			set
			{
				this._location_offset = value;
			}
		}

		public FlowDirection? flow
		{
			get
			{
				return this._flow;
			}
			set
			{
				this._flow = value;
			}
		}

		public int? equipment_id
		{
			get
			{
				return this._equipment_id;
			}
			set
			{
				this._equipment_id = value;
			}
		}

		/// <summary>
		/// Empty nullable fields box to null, so Get(1) on a record with no locator returns null
		/// rather than a default enum value.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.result;
				case 1: return this.locator;
				case 2: return this.location_offset;
				case 3: return this.flow;
				case 4: return this.equipment_id;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}

		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.result = (Result)fieldValue; break;
				// A null decoded value leaves locator empty; otherwise the boxed PointLocator is
				// unboxed into the nullable.
				case 1: this.locator = fieldValue != null ? (PointLocator?)fieldValue : null; break;
				// Unboxing null into double? yields null, so an absent offset is stored as null; a
				// present value must be boxed as a double, not an int.
				case 2: this.location_offset = (double?)fieldValue; break;
				case 3: this.flow = fieldValue != null ? (FlowDirection?)fieldValue : null; break;
				case 4: this.equipment_id = (int?)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
