namespace Velroren.Ocean.Units.Impl
{
    using Velroren.Ocean.Units.Extensible.Impl;
    using Engine = Velroren.Units;

    internal partial class UnitImpl
    {
        public virtual string Symbol => this.Native.Symbol;

        public virtual string DisplaySymbol => this.Native.Symbol;

        public virtual string Name => this.Native.Name;

        public virtual string Description => this.Native.Description;

        public virtual IUnitMeasurement BaseMeasurement => UnitMeasurementImpl.Wrap(this.Native.Measurement);

        private unsafe Engine.Unit Native => Engine.Unit.Of(this.unit_);

        internal static unsafe IUnit Wrap(Engine.Unit unit)
        {
            return unit == null ? null : new UnitImpl((Engine.IUnit*)unit.Face);
        }

        public virtual unsafe bool CanConvert(IUnit unit) =>
            this.Native.CanConvert(Engine.Unit.Of(Utility.CastToNativeImpl(unit)));

        public virtual unsafe bool IsEquivalent(IUnit unit) =>
            this.Native.IsEquivalent(Engine.Unit.Of(Utility.CastToNativeImpl(unit)));

        /// <summary>
        /// Wrappers of the same engine object are equal.
        /// </summary>
        public override unsafe bool Equals(object obj)
        {
            UnitImpl other = obj as UnitImpl;
            return other != null && other.unit_ == this.unit_;
        }

        public override unsafe int GetHashCode() => ((System.IntPtr)this.unit_).GetHashCode();
    }
}
