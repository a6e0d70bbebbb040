namespace Velroren.Ocean.Units.Extensible.Impl
{
    using System.Collections.Generic;
    using Engine = Velroren.Units;

    internal partial class ExtensibleUnitSystemImpl
    {
        public virtual string Name => this.Native.Name;

        public virtual string Description => this.Native.Description;

        public virtual string ReferenceUnitSystemName =>
            this.Native.Reference == null ? string.Empty : this.Native.Reference.Name;

        private unsafe Engine.UnitSystem Native => Engine.UnitSystem.Of(this.system_);

        internal static unsafe IExtensibleUnitSystem Wrap(Engine.UnitSystem system)
        {
            Velroren.Units.Extensible.IExtensibleUnitSystem* face = (Velroren.Units.Extensible.IExtensibleUnitSystem*)system.Face;
            return system.Reference != null ? new CustomUnitSystemImpl(face) : new ExtensibleUnitSystemImpl(face);
        }

        public virtual IUnit GetUnit(IUnitMeasurement measurement) =>
            ExtensibleUnitImpl.Wrap(this.Native.GetUnit(measurement == null ? null : measurement.Name));

        public virtual bool HasCustomMapping(IUnitMeasurement measurement) =>
            this.Native.Reference != null && this.Native.Mapping.ContainsKey(measurement.Name);

        public virtual void AddCustomMapping(IUnitMeasurement measurement, IUnit unit) => this.Map(measurement.Name, unit.Symbol, false);

        public virtual void ReplaceCustomMapping(IUnitMeasurement measurement, IUnit unit) => this.Map(measurement.Name, unit.Symbol, true);

        public virtual void AddCustomMappings(IDictionary<string, string> mappings)
        {
            foreach (KeyValuePair<string, string> mapping in mappings)
            {
                this.Map(mapping.Key, mapping.Value, false);
            }
        }

        /// <summary>
        /// Wrappers of the same engine object are equal.
        /// </summary>
        public override unsafe bool Equals(object obj)
        {
            ExtensibleUnitSystemImpl other = obj as ExtensibleUnitSystemImpl;
            return other != null && other.system_ == this.system_;
        }

        public override unsafe int GetHashCode() => ((System.IntPtr)this.system_).GetHashCode();

        /// <summary>
        /// The measurement and the unit are found by name and symbol in this system's catalog.
        /// </summary>
        private void Map(string measurement, string unit, bool replace)
        {
            Engine.Catalog catalog = this.Native.Catalog;
            this.Native.Map(catalog.FindMeasurement(measurement) ?? throw new NotFoundException(measurement),
                catalog.FindUnit(unit) ?? throw new NotFoundException(unit), replace);
        }
    }
}
