/*
 * Wraps a native unit system pointer, which the constructor sets once and GetNativeReference
 * returns unchanged; ToString returns the system's Name.
 */
namespace Velroren.Ocean.Units.Impl
{
   /// <summary>
   /// Wraps a Velroren.Units.UnitSystem.
   /// </summary>
   [System.Diagnostics.CodeAnalysis.SuppressMessage(
      "Microsoft.Usage", "CA2218:OverrideGetHashCodeOnOverridingEquals")]
   internal partial class UnitSystemImpl
      : IUnitSystem
   {
      public unsafe UnitSystemImpl(Velroren.Units.IUnitSystem* system)
      {
         this.system_ = system;
      }

      public override string ToString()
      {
         return this.Name;
      }

      /// <summary>
      /// Returns the pointer exactly as it was passed to the constructor, including null.
      /// </summary>
      public unsafe Velroren.Units.IUnitSystem* GetNativeReference()
      {
         return this.system_;
      }

      private unsafe Velroren.Units.IUnitSystem* system_;
   }
}
