/*
 * Adds child-measurement wrappers over the extensible measurement pointer. The plain child class
 * only forwards to ExtensibleUnitMeasurementImpl, and the custom one also keeps its own copy of
 * that pointer.
 */
namespace Velroren.Ocean.Units.Extensible.Impl
{
   internal class ExtensibleChildMeasurementImpl
      : ExtensibleUnitMeasurementImpl
      , IExtensibleUnitMeasurement
   {
      public unsafe ExtensibleChildMeasurementImpl(
         Velroren.Units.Extensible.IExtensibleUnitMeasurement* measurement)
         : base(measurement)
      {
      }
   }

   [CustomAttribute]
   internal class CustomChildMeasurementImpl
      : ExtensibleChildMeasurementImpl
      , IExtensibleUnitMeasurement
   {
      public unsafe CustomChildMeasurementImpl(Velroren.Units.Extensible.IExtensibleUnitMeasurement* measurement)
         : base(measurement)
      {
         // This field holds the same address as the inherited one, so either GetNativeReference
         // returns one value.
         this.measurement_ = measurement;
      }

      public virtual unsafe Velroren.Units.Extensible.IExtensibleUnitMeasurement* GetNativeReference()
      {
         return this.measurement_;
      }

      private unsafe Velroren.Units.Extensible.IExtensibleUnitMeasurement* measurement_;
   }
}
