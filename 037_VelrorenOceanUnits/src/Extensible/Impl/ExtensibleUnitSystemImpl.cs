/*
 * Wraps a native extensible unit system pointer, which the constructor sets once and
 * GetNativeReference returns unchanged. CustomUnitSystemImpl adds no state of its own and passes
 * its pointer straight to the base.
 */
namespace Velroren.Ocean.Units.Extensible.Impl
{
   /// <summary>
   /// Wraps a Velroren.Units.Extensible.IExtensibleUnitSystem UnitSystem.
   /// </summary>
   internal partial class ExtensibleUnitSystemImpl
      : IExtensibleUnitSystem
   {
      public unsafe ExtensibleUnitSystemImpl(Velroren.Units.Extensible.IExtensibleUnitSystem* system)
      {
         this.system_ = system;
      }

      public unsafe Velroren.Units.Extensible.IExtensibleUnitSystem* GetNativeReference()
      {
         return this.system_;
      }

      private unsafe Velroren.Units.Extensible.IExtensibleUnitSystem* system_;
   }

   /// <summary>
   /// Wraps a Velroren.Units.Extensible.IExtensibleUnitSystem UnitSystem.
   /// </summary>
   [CustomAttribute]
   internal class CustomUnitSystemImpl :
      ExtensibleUnitSystemImpl
      , IExtensibleUnitSystem
   {
      /// <summary>
      /// Unlike the custom unit and measurement wrappers, this class keeps no second pointer field,
      /// so the inherited GetNativeReference is used.
      /// </summary>
      public unsafe CustomUnitSystemImpl(Velroren.Units.Extensible.IExtensibleUnitSystem* system)
         : base(system)
      { }
   }
}
