/*
 * Wraps a native measurement pointer, which the constructor sets once and GetNativeReference hands
 * back unchanged; ToString returns Name, so a measurement prints by its name.
 */
using Velroren.Ocean.Units.Impl;

namespace Velroren.Ocean.Units.Impl
{
   /// <summary>
   /// Wraps a Velroren.Units.UnitMeasurement.
   /// </summary>
   [System.Diagnostics.CodeAnalysis.SuppressMessage(
      "Microsoft.Usage", "CA2218:OverrideGetHashCodeOnOverridingEquals")]
   internal partial class UnitMeasurementImpl
      : IUnitMeasurement
      , IUnitMeasurementWithPreferredUnits
   {
      public unsafe UnitMeasurementImpl(Velroren.Units.IUnitMeasurement* measurement)
      {
         this.measurement_ = measurement;
      }

      public override string ToString()
      {
         return this.Name;
      }

      /// <summary>
      /// Unlike the extensible measurement wrapper's version, this method is not virtual.
      /// </summary>
      public unsafe Velroren.Units.IUnitMeasurement* GetNativeReference()
      {
         return this.measurement_;
      }


      private unsafe Velroren.Units.IUnitMeasurement* measurement_;
   }
}
