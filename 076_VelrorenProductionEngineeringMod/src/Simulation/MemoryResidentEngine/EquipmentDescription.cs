/*
 * Adapts an INamedExtension equipment object to IEquipmentDescription. The name and domain object
 * type are captured once at construction, while the equipment data type and durable id are read
 * from the equipment on every access.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using System;

    internal class EquipmentDescription : IEquipmentDescription
    {
        private readonly INamedExtension uniqueNamedEquipment;
        private string name;
        private Type domainObjectType;

        public EquipmentDescription(INamedExtension equipment)
        {
            uniqueNamedEquipment = equipment;
            // Requires the equipment to also implement INamedItem, otherwise the cast throws; the
            // second constructor takes the caller's name and needs no cast.
            name = ((INamedItem)equipment).Name;
            DomainObjectType = equipment.Type;
        }

        public EquipmentDescription(INamedExtension equipment, string name)
        {
            uniqueNamedEquipment = equipment;
            this.name = name;
            DomainObjectType = equipment.Type;
        }

        public string Name
        {
            get { return name; }
        }

        public EquipmentDataType Type
        {
            // Not cached, so a change to the equipment shows up on the next read.
            get { return uniqueNamedEquipment.GetEquipmentDataType(); }
        }

        public Type DomainObjectType
        {
            get { return domainObjectType; }
            private set { domainObjectType = value; }
        }

        public DurableId DurableId
        {
            get { return uniqueNamedEquipment.DurableId; }
        }
    }
}
