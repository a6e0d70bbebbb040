namespace Velroren.Ocean.Units.Extensible.Impl
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Ocean.Units.Impl;
    using Engine = Velroren.Units;

    internal partial class ExtensibleUnitCatalogImpl
    {
        public virtual string Name => this.Native.Name;

        public virtual string Description => this.Native.Description;

        public virtual string ReferenceCatalogName => this.Native.ReferenceName;

        public virtual IEnumerable<IUnitSystem> Systems => this.Native.Systems.Select(ExtensibleUnitSystemImpl.Wrap).ToArray();

        public virtual IEnumerable<IExtensibleUnitSystem> CustomUnitSystems =>
            this.Native.Systems.Where(system => system.Reference != null).Select(ExtensibleUnitSystemImpl.Wrap).ToArray();

        public virtual IEnumerable<IExtensibleUnitMeasurement> CustomChildMeasurements =>
            this.Native.Measurements.Where(measurement => measurement.IsCustom && measurement.Parent != null)
                .Select(ExtensibleUnitMeasurementImpl.Wrap).ToArray();

        public virtual IEnumerable<IExtensibleBaseMeasurement> CustomBaseMeasurements =>
            this.Native.Measurements.Where(measurement => measurement.IsCustom && measurement.Parent == null)
                .Select(measurement => (IExtensibleBaseMeasurement)ExtensibleUnitMeasurementImpl.Wrap(measurement)).ToArray();

        private unsafe Engine.Catalog Native => Engine.Catalog.Of(this.catalog_);

        internal static unsafe IExtensibleUnitCatalog Wrap(Engine.Catalog catalog)
        {
            return new ExtensibleUnitCatalogImpl(
                (Velroren.Units.Extensible.IExtensibleUnitCatalog*)catalog.Face, new IdentityConverterFactoryImpl());
        }

        /// <summary>
        /// A unit converts to itself through the identity converter of the factory; other units
        /// through their conversion map. Null when the units are of different dimensions.
        /// </summary>
        public virtual unsafe IUnitConverter GetConverter(IUnitMeasurement measurement, IUnit from, IUnit to)
        {
            Engine.IUnit* fromUnit = Utility.CastToNativeImpl(from);
            Engine.IUnit* toUnit = Utility.CastToNativeImpl(to);
            if (fromUnit == toUnit)
            {
                return this.converterFactory_.GetConverter(from, to);
            }

            Engine.UnitConverterMap* map = this.Native.GetConverterMap(Engine.Unit.Of(fromUnit), Engine.Unit.Of(toUnit));
            return map == null ? null : new ExtensibleUnitConverterImpl(map);
        }

        public virtual IUnitSystem GetSystem(string name) =>
            ExtensibleUnitSystemImpl.Wrap(this.Native.FindSystem(name) ?? throw new NotFoundException(name));

        public virtual bool HasSystem(string name) => this.Native.FindSystem(name) != null;

        public virtual IUnit GetUnit(string symbolOrNameOrAlias) =>
            ExtensibleUnitImpl.Wrap(this.Native.FindUnit(symbolOrNameOrAlias) ?? throw new NotFoundException(symbolOrNameOrAlias));

        public virtual IUnitMeasurement GetUnitMeasurement(string name) =>
            ExtensibleUnitMeasurementImpl.Wrap(this.FindMeasurement(name));

        public virtual IEnumerable<IUnitMeasurement> GetUnitMeasurements() =>
            this.Native.Measurements.Select(ExtensibleUnitMeasurementImpl.Wrap).ToArray();

        public virtual IEnumerable<IUnitMeasurement> GetBaseUnitMeasurements() =>
            this.Native.Measurements.Where(measurement => measurement.Parent == null)
                .Select(ExtensibleUnitMeasurementImpl.Wrap).ToArray();

        public virtual IEnumerable<IUnit> GetUnits() => this.Native.Units.Select(ExtensibleUnitImpl.Wrap).ToArray();

        public virtual unsafe bool CanConvert(IUnit fromUnit, IUnit toUnit) =>
            Engine.Unit.Of(Utility.CastToNativeImpl(fromUnit)).CanConvert(Engine.Unit.Of(Utility.CastToNativeImpl(toUnit)));

        /// <summary>
        /// The new system maps every measurement as its reference system does until it is given
        /// mappings of its own.
        /// </summary>
        public virtual IExtensibleUnitSystem CreateCustomUnitSystem(string name, string description, string referenceUnitSystemName) =>
            ExtensibleUnitSystemImpl.Wrap(this.Native.AddSystem(name, description,
                this.Native.FindSystem(referenceUnitSystemName) ?? throw new NotFoundException(referenceUnitSystemName)));

        public virtual IExtensibleBaseMeasurement CreateCustomBaseMeasurement(string name, string description) =>
            (IExtensibleBaseMeasurement)ExtensibleUnitMeasurementImpl.Wrap(this.Native.AddMeasurement(name, description, null, true));

        public virtual IExtensibleUnitMeasurement CreateCustomChildMeasurement(string name, string description, IUnitMeasurement parent) =>
            ExtensibleUnitMeasurementImpl.Wrap(this.Native.AddMeasurement(name, description, this.FindMeasurement(parent.Name), true));

        public virtual void RemoveCustomUnitSystem(IExtensibleUnitSystem system) =>
            this.Native.Remove(this.Native.FindSystem(system.Name) ?? throw new NotFoundException(system.Name));

        public virtual void RemoveCustomUnitMeasurement(IExtensibleUnitMeasurement measurement) =>
            this.Native.Remove(this.FindMeasurement(measurement.Name));

        private Engine.Measurement FindMeasurement(string name) =>
            this.Native.FindMeasurement(name) ?? throw new NotFoundException(name);
    }
}
