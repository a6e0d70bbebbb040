namespace Velroren.Ocean.Units.Impl
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Ocean.Units.Extensible.Impl;
    using Engine = Velroren.Units;

    internal partial class UnitCatalogImpl
    {
        public virtual string Name => this.Native.Name;

        public virtual string Description => this.Native.Description;

        public virtual IEnumerable<IUnitSystem> Systems => this.Native.Systems.Select(UnitSystemImpl.Wrap).ToArray();

        private unsafe Engine.Catalog Native => Engine.Catalog.Of(this.catalog_);

        internal static unsafe IUnitCatalog Wrap(Engine.Catalog catalog)
        {
            return new UnitCatalogImpl((Engine.IUnitCatalog*)catalog.Face, new IdentityConverterFactoryImpl());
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
            return map == null ? null : new UnitConverterImpl(map);
        }

        public virtual IUnitSystem GetSystem(string name) =>
            UnitSystemImpl.Wrap(this.Native.FindSystem(name) ?? throw new NotFoundException(name));

        public virtual bool HasSystem(string name) => this.Native.FindSystem(name) != null;

        public virtual IUnit GetUnit(string symbolOrNameOrAlias) =>
            UnitImpl.Wrap(this.Native.FindUnit(symbolOrNameOrAlias) ?? throw new NotFoundException(symbolOrNameOrAlias));

        public virtual IUnitMeasurement GetUnitMeasurement(string name) =>
            UnitMeasurementImpl.Wrap(this.Native.FindMeasurement(name) ?? throw new NotFoundException(name));

        public virtual IEnumerable<IUnitMeasurement> GetUnitMeasurements() =>
            this.Native.Measurements.Select(UnitMeasurementImpl.Wrap).ToArray();

        public virtual IEnumerable<IUnitMeasurement> GetBaseUnitMeasurements() =>
            this.Native.Measurements.Where(measurement => measurement.Parent == null).Select(UnitMeasurementImpl.Wrap).ToArray();

        public virtual IEnumerable<IUnit> GetUnits() => this.Native.Units.Select(UnitImpl.Wrap).ToArray();

        public virtual unsafe bool CanConvert(IUnit fromUnit, IUnit toUnit) =>
            Engine.Unit.Of(Utility.CastToNativeImpl(fromUnit)).CanConvert(Engine.Unit.Of(Utility.CastToNativeImpl(toUnit)));
    }
}
