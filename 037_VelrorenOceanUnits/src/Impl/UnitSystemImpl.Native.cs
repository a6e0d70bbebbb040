namespace Velroren.Ocean.Units.Impl
{
    using Engine = Velroren.Units;

    internal partial class UnitSystemImpl
    {
        public virtual string Name => this.Native.Name;

        public virtual string Description => this.Native.Description;

        private unsafe Engine.UnitSystem Native => Engine.UnitSystem.Of(this.system_);

        internal static unsafe IUnitSystem Wrap(Engine.UnitSystem system)
        {
            return new UnitSystemImpl((Engine.IUnitSystem*)system.Face);
        }

        /// <summary>
        /// The measurement is found by name in this system's catalog, so a measurement of another
        /// catalog built from the same content gives the same unit.
        /// </summary>
        public virtual IUnit GetUnit(IUnitMeasurement measurement) =>
            UnitImpl.Wrap(this.Native.GetUnit(measurement == null ? null : measurement.Name));

        /// <summary>
        /// Wrappers of the same engine object are equal.
        /// </summary>
        public override unsafe bool Equals(object obj)
        {
            UnitSystemImpl other = obj as UnitSystemImpl;
            return other != null && other.system_ == this.system_;
        }

        public override unsafe int GetHashCode() => ((System.IntPtr)this.system_).GetHashCode();
    }
}
