namespace Velroren.Ocean.Units.Extensible.Impl
{
    using Engine = Velroren.Units;

    internal partial class ExtensibleUnitImpl
    {
        public virtual string Symbol => this.Native.Symbol;

        public virtual string DisplaySymbol => this.Native.Symbol;

        public virtual string Name => this.Native.Name;

        public virtual string Description => this.Native.Description;

        public virtual IUnitMeasurement BaseMeasurement => ExtensibleUnitMeasurementImpl.Wrap(this.Native.Measurement);

        /// <summary>Gets the factor to the SI unit of the dimension (see <see cref="ICustomUnit"/>).</summary>
        public virtual double Scale => this.Native.Scale;

        /// <summary>Gets the offset to the SI unit of the dimension (see <see cref="ICustomUnit"/>).</summary>
        public virtual double Offset => this.Native.Offset;

        private unsafe Engine.Unit Native => Engine.Unit.Of(this.unit_);

        /// <summary>
        /// Custom units are wrapped as <see cref="CustomUnitImpl"/>, the others as ExtensibleUnitImpl.
        /// </summary>
        internal static unsafe IUnit Wrap(Engine.Unit unit)
        {
            if (unit == null)
            {
                return null;
            }

            Engine.IUnit* face = (Engine.IUnit*)unit.Face;
            return unit.IsCustom ? new CustomUnitImpl(face) : new ExtensibleUnitImpl(face);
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
            ExtensibleUnitImpl other = obj as ExtensibleUnitImpl;
            return other != null && other.unit_ == this.unit_;
        }

        public override unsafe int GetHashCode() => ((System.IntPtr)this.unit_).GetHashCode();
    }
}
