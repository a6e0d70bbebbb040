/*
 * Holds one equipment item's simulation results as an Avro specific record. It carries an integer
 * id, a name, an integer type id, a list of Result entries and a list of PointResult entries. The
 * static schema fixes the field order, and Get and Put map positions 0 to 4 onto the five
 * properties so Avro's specific reader and writer can fill and read the record by index. Each
 * Result pairs a variable type id with a value that may be a double, int, string or array of
 * doubles. Each PointResult adds a locator, an offset and a flow direction to its own Result list.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	public class EquipmentResults : ISpecificRecord
	{
		/// <summary>
		/// Parsed once, on first use of the type, and shared by every instance through Schema. A
		/// parse failure surfaces as a TypeInitializationException at that first use. PointResult's
		/// nested results refer to Result by name, which works only because Result is declared
		/// earlier in the JSON.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""EquipmentResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""equipment_id"",""type"":""int""},{""name"":""equipment_name"",""type"":""string""},{""name"":""equipment_type_id"",""type"":""int""},{""name"":""results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}}},{""name"":""point_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""PointResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""locator"",""type"":{""type"":""enum"",""name"":""PointLocator"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GeomStart"",""GeomEnd"",""Neutral"",""SepDiscard"",""SepKeep"",""InjCasing"",""InjTubing"",""CompReservoir"",""NodalPoint""]}},{""name"":""location_offset"",""type"":""double""},{""name"":""flow"",""type"":{""type"":""enum"",""name"":""FlowDirection"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Forward"",""Reverse"",""None""]}},{""name"":""results"",""type"":{""type"":""array"",""items"":""Result""}}]}}}]}");
		private int _equipment_id;
		private string _equipment_name;
		private int _equipment_type_id;
		private IList<Result> _results;
		private IList<PointResult> _point_results;
		public virtual Schema Schema
		{
			get
			{
				return EquipmentResults._SCHEMA;
			}
		}
		public int equipment_id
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
		public string equipment_name
		{
			get
			{
				return this._equipment_name;
			}
			set
			{
				this._equipment_name = value;
			}
		}
		public int equipment_type_id
		{
			get
			{
				return this._equipment_type_id;
			}
			set
			{
				this._equipment_type_id = value;
			}
		}
		public IList<Result> results
		{
			get
			{
				return this._results;
			}
			set
			{
				this._results = value;
			}
		}
		public IList<PointResult> point_results
		{
			get
			{
				return this._point_results;
			}
			set
			{
				this._point_results = value;
			}
		}
		/// <summary>
		/// Returns the int fields boxed and both lists as the references this record holds, so
		/// changes made through a returned list show up here.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0:
				return this.equipment_id;
			case 1:
				return this.equipment_name;
			case 2:
				return this.equipment_type_id;
			case 3:
				return this.results;
			case 4:
				return this.point_results;
			default:
				throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			}
		}
		/// <summary>
		/// Case numbers must follow the schema's field order: reordering fields in the JSON without
		/// reordering both switches puts values in the wrong properties. Null passed for an int
		/// field throws NullReferenceException, and a value of another type throws
		/// InvalidCastException. Null is stored as-is for the name and both lists.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0:
				this.equipment_id = (System.Int32)fieldValue;
				break;
			case 1:
				this.equipment_name = (System.String)fieldValue;
				break;
			case 2:
				this.equipment_type_id = (System.Int32)fieldValue;
				break;
			case 3:
				this.results = (IList<Result>)fieldValue;
				break;
			case 4:
				this.point_results = (IList<PointResult>)fieldValue;
				break;
			default:
				throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			}
		}
	}
}
