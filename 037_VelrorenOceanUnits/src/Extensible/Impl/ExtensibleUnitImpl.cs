/*
 * Wraps a native unit pointer for the extensible unit types. CustomUnitImpl passes its pointer to
 * the base and also keeps its own copy, so both GetNativeReference methods return the same
 * address.
 */
namespace Velroren.Ocean.Units.Extensible.Impl
{
   internal partial class ExtensibleUnitImpl : Velroren.Ocean.Units.IUnit
   {
      public unsafe ExtensibleUnitImpl(Velroren.Units.IUnit* unit)
      {
         this.unit_ = unit;
      }

      public unsafe Velroren.Units.IUnit* GetNativeReference()
      {
         return this.unit_;
      }

      private unsafe Velroren.Units.IUnit* unit_;
   }

   [CustomAttribute]
   internal class CustomUnitImpl :
      ExtensibleUnitImpl
      , ICustomUnit
   {
      public unsafe CustomUnitImpl(Velroren.Units.IUnit* customUnit)
         : base(customUnit)
      {
         customUnit_ = customUnit;
      }

      /// <summary>
      /// This method is not virtual, so the static type of the reference picks which copy is read;
      /// the two copies are equal.
      /// </summary>
      public unsafe Velroren.Units.IUnit* GetNativeReference()
      {
         return customUnit_;
      }
      private unsafe Velroren.Units.IUnit* customUnit_;
   }
}
