/*
 * Holds one profile request as an Avro specific record: inlet and outlet pressures, a typed
 * flowrate, a sensitivity flag, optional equipment ids and a list of stream-result requests. The
 * Avro library works with it through the Schema property and the positional Get and Put methods,
 * not through the named properties. Positions 0 to 5 in Get and Put follow the order of fields in
 * the parsed schema. Both methods and the encoded form rely on that order, so changing one without
 * the others misplaces values.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	public class PTProfileRequestMessage : ISpecificRecord
	{
		/// <summary>
		/// Parsed once, when the type is first used, and shared by every instance. The JSON also
		/// declares the nested Flowrate, FlowrateType, StreamResultsAtEquipmentRequest and
		/// StreamResultType types. Their names and namespaces here must match the C# types the
		/// specific reader builds.
		/// </summary>
		public static Schema _SCHEMA = Schema.Parse(@"{""type"":""record"",""name"":""PTProfileRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""inlet_pressure"",""type"":""double""},{""name"":""outlet_pressure"",""type"":""double""},{""name"":""flowrate"",""type"":{""type"":""record"",""name"":""Flowrate"",""namespace"":""Velroren.Production.EngineService.Fluid"",""fields"":[{""name"":""type"",""type"":{""type"":""enum"",""name"":""FlowrateType"",""namespace"":""Velroren.Production.EngineService.Fluid"",""symbols"":[""Liquid"",""Gas"",""Mass""]}},{""name"":""flowrate"",""type"":""double""}]}},{""name"":""sensitivity"",""type"":""boolean""},{""name"":""result_equipment_ids"",""type"":[""null"",{""type"":""array"",""items"":""int""}]},{""name"":""stream_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""StreamResultsAtEquipmentRequest"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""type"",""type"":{""type"":""enum"",""name"":""StreamResultType"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""Inlet"",""Outlet"",""All""]}},{""name"":""equipment_label"",""type"":""string""}]}}}]}");
		private double _inlet_pressure;
		private double _outlet_pressure;
		private global::Velroren.Production.EngineService.Fluid.Flowrate _flowrate;
		private bool _sensitivity;
		/// <summary>
		/// May be null, because the schema makes this field a union of null and an int array.
		/// stream_results, by contrast, is a plain array in the schema.
		/// </summary>
		private IList<int> _result_equipment_ids;
		private IList<global::Velroren.Production.EngineService.StreamResultsAtEquipmentRequest> _stream_results;
		public virtual Schema Schema
		{
			get
			{
				return PTProfileRequestMessage._SCHEMA;
			}
		}
		public double inlet_pressure
		{
			get
			{
				return this._inlet_pressure;
			}
			set
			{
				this._inlet_pressure = value;
			}
		}

		public double outlet_pressure
		{
			get
			{
				return this._outlet_pressure;
			}
			set
			{
				this._outlet_pressure = value;
			}
		}

		public global::Velroren.Production.EngineService.Fluid.Flowrate flowrate
		{
			get
			{
				return this._flowrate;
			}
			set
			{
				this._flowrate = value;
			}
		}

		public bool sensitivity
		{
			get
			{
				return this._sensitivity;
			}
			set
			{
				this._sensitivity = value;
			}
		}

		public IList<int> result_equipment_ids
		{
			get
			{
				return this._result_equipment_ids;
			}
			set
			{
				this._result_equipment_ids = value;
			}
		}

		public IList<global::Velroren.Production.EngineService.StreamResultsAtEquipmentRequest> stream_results
		{
			get
			{
				return this._stream_results;
			}
			set
			{
				this._stream_results = value;
			}
		}

		/// <summary>
		/// Positional lookup used when the record is written. Any index outside 0 to 5 throws
		/// AvroRuntimeException instead of returning null.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.inlet_pressure;
				case 1: return this.outlet_pressure;
				case 2: return this.flowrate;
				case 3: return this.sensitivity;
				case 4: return this.result_equipment_ids;
				case 5: return this.stream_results;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}

		/// <summary>
		/// Positional setter used when the record is read. Each cast unboxes the decoded value, so
		/// its boxed type must match exactly: Put(0, 12.5) sets inlet_pressure, while Put(0, 12)
		/// with a boxed int throws InvalidCastException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.inlet_pressure = (double)fieldValue; break;
				case 1: this.outlet_pressure = (double)fieldValue; break;
				case 2: this.flowrate = (global::Velroren.Production.EngineService.Fluid.Flowrate)fieldValue; break;
				case 3: this.sensitivity = (bool)fieldValue; break;
				// A null value passes through this cast unchanged, which is how the null branch of
				// the union is stored.
				case 4: this.result_equipment_ids = (IList<int>)fieldValue; break;
				case 5: this.stream_results = (IList<global::Velroren.Production.EngineService.StreamResultsAtEquipmentRequest>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
