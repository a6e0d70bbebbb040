/*
 * Wraps a native unit pointer, which the constructor stores once and GetNativeReference returns
 * unchanged; ToString shows the unit's Symbol.
 */
namespace Velroren.Ocean.Units.Impl
{
   /// <summary>
   /// Wraps a Velroren.Units.Unit.
   /// </summary>
   [System.Diagnostics.CodeAnalysis.SuppressMessage(
      "Microsoft.Usage", "CA2218:OverrideGetHashCodeOnOverridingEquals")]
   internal partial class UnitImpl
      : IUnit
   {
      /// <summary>
      /// There is no null check here; Utility.CastToNativeImpl reads this pointer back for plain
      /// units.
      /// </summary>
      public unsafe UnitImpl(Velroren.Units.IUnit* unit)
      {
         this.unit_ = unit;
      }

      public override string ToString()
      {
         return this.Symbol;
      }

      public unsafe Velroren.Units.IUnit* GetNativeReference()
      {
         return this.unit_;
      }

      private unsafe Velroren.Units.IUnit* unit_;
   }
}
