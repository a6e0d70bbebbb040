namespace Velroren.Ocean.Units.Impl
{
    using System.Collections.Generic;
    using System.Linq;
    using Engine = Velroren.Units;

    internal partial class UnitMeasurementImpl
    {
        public virtual string Name => this.Native.Name;

        public virtual string Description => this.Native.Description;

        public virtual IUnitMeasurement BaseMeasurement => Wrap(this.Native.Base);

        public virtual IEnumerable<IUnitMeasurement> Children => this.Native.Children.Select(Wrap).ToArray();

        public virtual IEnumerable<IUnit> Units => this.Native.Base.Units.Select(UnitImpl.Wrap).ToArray();

        public virtual IEnumerable<IUnit> PreferredUnits
        {
            get
            {
                Engine.Measurement source;
                return this.Native.GetPreferredUnits(out source).Select(UnitImpl.Wrap).ToArray();
            }
        }

        private unsafe Engine.Measurement Native => Engine.Measurement.Of(this.measurement_);

        internal static unsafe IUnitMeasurement Wrap(Engine.Measurement measurement)
        {
            return measurement == null ? null : new UnitMeasurementImpl((Engine.IUnitMeasurement*)measurement.Face);
        }

        /// <summary>
        /// Wrappers of the same engine object are equal.
        /// </summary>
        public override unsafe bool Equals(object obj)
        {
            UnitMeasurementImpl other = obj as UnitMeasurementImpl;
            return other != null && other.measurement_ == this.measurement_;
        }

        public override unsafe int GetHashCode() => ((System.IntPtr)this.measurement_).GetHashCode();
    }
}
