namespace Velroren.Ocean.Units.Extensible.Impl
{
    using System.Collections.Generic;
    using System.Linq;
    using Engine = Velroren.Units;
    using Native = Velroren.Units.Extensible;

    internal partial class ExtensibleUnitMeasurementImpl
    {
        public virtual string Name => this.Native.Name;

        public virtual string Description => this.Native.Description;

        public virtual IUnitMeasurement BaseMeasurement => Wrap(this.Native.Base);

        public virtual IEnumerable<IUnitMeasurement> Children => this.Native.Children.Select(Wrap).ToArray();

        public virtual IEnumerable<IUnit> Units => this.Native.Base.Units.Select(ExtensibleUnitImpl.Wrap).ToArray();

        public virtual IEnumerable<IUnit> PreferredUnits => this.GetPreferredUnitsFilter();

        /// <summary>Gets the custom units of a base measurement.</summary>
        public virtual IEnumerable<ICustomUnit> CustomUnits =>
            this.Native.Units.Where(unit => unit.IsCustom).Select(unit => (ICustomUnit)ExtensibleUnitImpl.Wrap(unit)).ToArray();

        private unsafe Engine.Measurement Native => Engine.Measurement.Of(this.measurement_);

        /// <summary>
        /// Base measurements are wrapped as IExtensibleBaseMeasurement, the others as child
        /// measurements; custom ones by the classes marked with <see cref="CustomAttribute"/>.
        /// </summary>
        internal static unsafe IExtensibleUnitMeasurement Wrap(Engine.Measurement measurement)
        {
            if (measurement == null)
            {
                return null;
            }

            if (measurement.Parent == null)
            {
                Native.IExtensibleBaseMeasurement* face = (Native.IExtensibleBaseMeasurement*)measurement.Face;
                return measurement.IsCustom ? new CustomBaseMeasurementImpl(face) : new ExtensibleBaseMeasurementImpl(face);
            }

            Native.IExtensibleUnitMeasurement* child = (Native.IExtensibleUnitMeasurement*)measurement.Face;
            return measurement.IsCustom ? new CustomChildMeasurementImpl(child) : new ExtensibleChildMeasurementImpl(child);
        }

        /// <summary>
        /// Returns the units the catalog's systems map this measurement to, and the measurement
        /// they were found on: this one or its nearest mapped ancestor.
        /// </summary>
        public virtual IEnumerable<IUnit> GetPreferredUnitsFilter(out IExtensibleUnitMeasurement destMeasurement)
        {
            Engine.Measurement source;
            IUnit[] units = this.Native.GetPreferredUnits(out source).Select(ExtensibleUnitImpl.Wrap).ToArray();
            destMeasurement = Wrap(source);
            return units;
        }

        /// <summary>
        /// Adds a custom unit to a base measurement.
        /// </summary>
        public virtual ICustomUnit CreateCustomUnit(string symbol, string name, string description, double scale, double offset) =>
            (ICustomUnit)ExtensibleUnitImpl.Wrap(
                this.Native.Catalog.AddUnit(this.Native, symbol, name, description, scale, offset, null, true));

        /// <summary>
        /// Wrappers of the same engine object are equal.
        /// </summary>
        public override unsafe bool Equals(object obj)
        {
            ExtensibleUnitMeasurementImpl other = obj as ExtensibleUnitMeasurementImpl;
            return other != null && other.measurement_ == this.measurement_;
        }

        public override unsafe int GetHashCode() => ((System.IntPtr)this.measurement_).GetHashCode();
    }
}
