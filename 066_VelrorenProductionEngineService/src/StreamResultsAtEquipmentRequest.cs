/*
 * Pairs an equipment label with a StreamResultType of Inlet, Outlet or All as a two-field Avro
 * specific record, with type at position 0 and equipment_label at position 1. Avro code reads and
 * writes it through Get and Put.
 */
using System;
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService
{
    public class StreamResultsAtEquipmentRequest : ISpecificRecord
    {
        public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"StreamResultsAtEquipmentRequest\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"type\",\"type\":{\"type\":\"enum\",\"name\":\"StreamResultType\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"Inlet\",\"Outlet\",\"All\"]}},{\"name\":\"equipment_label\",\"type\":\"string\"}]}");
        public virtual Schema Schema => _SCHEMA;
        private StreamResultType _type;
        private string _equipment_label;

        public StreamResultType type
        {
            get => _type;
            set => _type = value;
        }

        public string equipment_label
        {
            get => _equipment_label;
            set => _equipment_label = value;
        }

        public virtual object Get(int fieldPos)
        {
            switch (fieldPos)
            {
                case 0: return type;
                case 1: return equipment_label;
                default: throw new AvroRuntimeException($"Bad index {fieldPos} in Get()");
            }
        }

        /// <summary>
        /// Position 0 needs a boxed StreamResultType. Position 1 accepts a string or null, and any
        /// other object throws InvalidCastException.
        /// </summary>
        public virtual void Put(int fieldPos, object fieldValue)
        {
            switch (fieldPos)
            {
                case 0: type = (StreamResultType)fieldValue; break;
                case 1: equipment_label = (System.String)fieldValue; break;
                default: throw new AvroRuntimeException($"Bad index {fieldPos} in Put()");
            }
        }
    }
}
