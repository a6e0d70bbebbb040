/*
 * Wraps native PVT toolbox fluid-component and component-library objects in disposable managed
 * classes. Each wrapper owns one block taken from Module1.@new and built in place by a Module1
 * Construct call. Its End method releases the block with a Destroy call followed by a delete that
 * uses the same byte count. The Source getters and NumberOfComponents pass the stored pointer to a
 * Module1 function and then call GC.KeepAlive(this), so the wrapper stays reachable until the
 * native call returns. After Dispose the field is null, and any later call hands that null to
 * Module1. ThermalCoefficients is a plain managed holder of seven doubles that compares them field
 * by field.
 */
using System;
using System.Runtime.InteropServices;


namespace Velroren.Production.PVTToolboxWrapper
{
  public partial class FluidComponent : IDisposable
  {
    /// <summary>
    /// Native object this wrapper owns. It is null if the allocation returned null, and null again
    /// once EndFluidComponent has run.
    /// </summary>
    private unsafe Velroren.PVTToolbox.Model.FluidComponent* m_pvtToolboxFluidComponent;

    /// <summary>
    /// Allocates an 8-byte native block and constructs a fluid component in it from the given
    /// pointer. The wrapper later frees only this new block, never the argument.
    /// </summary>
    public unsafe FluidComponent(Velroren.PVTToolbox.Model.FluidComponent* ptrPVTToolboxFluidComponent)
      
    {

        Velroren.PVTToolbox.Model.FluidComponent * tempPointer = (Velroren.PVTToolbox.Model.FluidComponent *)Module1.@new(8ul);
        // Stays false only when ConstructFluidComponent throws, which is the one case where the
        // finally block frees the raw allocation.
        bool constructed = false;
        try
        {
            // A null allocation does not throw here. The wrapper keeps a null pointer, and every
            // later getter passes that null on to Module1.
            if(tempPointer == null)
            {
                m_pvtToolboxFluidComponent = null;          
            }
            else
            {   
            
                m_pvtToolboxFluidComponent = Module1.ConstructFluidComponent(tempPointer, ptrPVTToolboxFluidComponent);
            }
            constructed = true;
        }

        finally
        {
            if(!constructed)
            {
                // This byte count must match the one given to @new above and the one used in
                // EndFluidComponent.
                Module1.delete( tempPointer, 8ul);
            }
        }

        // Keeps this wrapper reachable until construction has fully finished.
        GC.KeepAlive(this);

    }
    /// <summary>
    /// Leaves this object unchanged and returns a new wrapper built from the other's native
    /// pointer. The two wrappers then own separate blocks, and each must be disposed. As an
    /// ordinary method, it does not take part in C# assignment.
    /// </summary>
    public unsafe FluidComponent op_Assign(FluidComponent other) 
    {
        return new FluidComponent(other.m_pvtToolboxFluidComponent);
    }
        private unsafe void EndFluidComponent()
        {
            Velroren.PVTToolbox.Model.FluidComponent * tempPointer = m_pvtToolboxFluidComponent;
            // A null field means the object has already been released, so repeated Dispose calls
            // do nothing.
            if(tempPointer != null)
            {
                // The field is cleared before teardown, so if Destroy or delete throws, a later
                // Dispose sees null and does not free the block a second time.
                m_pvtToolboxFluidComponent = null;
                // Destroy runs while the 8-byte block still exists, and only then does delete free
                // it. Reversing the two calls would tear down freed memory.
                Module1.DestroyFluidComponent(tempPointer);
                Module1.delete( tempPointer, 8ul);
            }
            GC.KeepAlive(this);
            
        }
    /// <summary>
    /// Reads the native component-source enum and casts it to the managed enum by numeric value, so
    /// both enums must keep the same underlying numbers.
    /// </summary>
    public unsafe pvtEnumComponentSource ComponentSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumComponentSource rv = Module1.GetComponentSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumComponentSource)rv;
          }
          
          
    }
    /// <summary>
    /// This getter and every property-source getter after it follow the same steps: one Module1
    /// read of the native pvtEnumPropertySource, a KeepAlive, then a cast by value to the managed
    /// enum.
    /// </summary>
    public unsafe pvtEnumPropertySource HydrocarbonFormSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetHydrocarbonFormSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource MolecularWeightSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetMolecularWeightSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource TcritSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetTcritSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource TboilSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetTboilSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource TmeltSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetTmeltSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource PcritSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetPcritSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource VcritSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetVcritSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource ZcritSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetZcritSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource VcritViscositySource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetVcritViscositySource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource AcfSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetAcfSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource ParachorSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetParachorSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource OmegaASource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetOmegaASource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource OmegaBSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetOmegaBSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource ReferenceDensitySource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetReferenceDensitySource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource EoSVolumeShiftSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetEoSVolumeShiftSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource SpecificGravitySource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetSpecificGravitySource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource WatsonKFactorSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetWatsonKFactorSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource HeatVapourisationSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetHeatVapourisationSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource CalorificValueSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetCalorificValueSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource ThermExpCoeffSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetThermExpCoeffSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    public unsafe pvtEnumPropertySource ThermalCoefficientsSource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetThermalCoefficientsSource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
    /// <summary>
    /// Last property-source getter. On a disposed wrapper it, like the others, passes a null
    /// pointer to Module1.
    /// </summary>
    public unsafe pvtEnumPropertySource IdealGasMolarIsobaricHeatCapacitySource  {
          get {
              Velroren.PVTToolbox.Common.pvtEnumPropertySource rv = Module1.GetIdealGasMolarIsobaricHeatCapacitySource(m_pvtToolboxFluidComponent);
              GC.KeepAlive(this);
              return (pvtEnumPropertySource)rv;
          }
          
          
    }
      /// <summary>
      /// Returns the raw owned pointer without a KeepAlive. Callers must not free it or use it
      /// after Dispose, because EndFluidComponent deletes that block.
      /// </summary>
      public unsafe Velroren.PVTToolbox.Model.FluidComponent* PVTToolboxFluidComponent  {
          get {
              return m_pvtToolboxFluidComponent;
          }
          
          
    }
    /// <summary>
    /// Equality is decided by the native AreEqual on both pointers. Being an instance method rather
    /// than a static operator, it does not overload ==, which still compares wrapper references. A
    /// null other throws when its field is read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool op_Equality(FluidComponent other) 
    {
        bool rv = Module1.AreEqual(m_pvtToolboxFluidComponent, other.m_pvtToolboxFluidComponent);
        GC.KeepAlive(this);
        return rv;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool op_Inequality(FluidComponent other) 
    {
        // Calls the native AreNotEqual directly rather than negating AreEqual.
        bool rv = Module1.AreNotEqual(m_pvtToolboxFluidComponent, other.m_pvtToolboxFluidComponent);
        GC.KeepAlive(this);
        return rv;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsEquivalentTo(FluidComponent other) 
    {
        // Delegates to the native IsEquivalentTo, which is a separate native test from AreEqual.
        bool rv = Module1.IsEquivalentTo(m_pvtToolboxFluidComponent, other.m_pvtToolboxFluidComponent);
        GC.KeepAlive(this);
        return rv;
    }
    /// <summary>
    /// Only the disposing path frees the native object; a call with false releases nothing.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        EndFluidComponent();
      }
    }
  
  public void Dispose()
  {
    Dispose(true);
    // The native block is already released by this point, so finalization is suppressed.
    GC.SuppressFinalize(this);
  }
  public unsafe partial class ThermalCoefficients
  {
      /// <summary>
      /// Sets all seven coefficients to 0.0, the same values the fields would hold by default.
      /// </summary>
      public ThermalCoefficients()
      {
          
          Coefficient6 = default(double);
          Coefficient5 = default(double);
          Coefficient4 = default(double);
          Coefficient3 = default(double);
          Coefficient2 = default(double);
          Coefficient1 = default(double);
          Coefficient0 = default(double);
          
          
      }
      [return: MarshalAs(UnmanagedType.U1)]
      public unsafe bool op_Equality(ThermalCoefficients that)
      {
          // Compares all seven coefficients with exact ==, so no tolerance applies: 1.0 and
          // 1.0000000001 differ. A NaN in any coefficient makes the result false, even when an
          // object is compared with itself. A null that throws NullReferenceException, and this
          // method does not overload the C# == operator.
          return ((Coefficient0) == (that.Coefficient0)) && ((Coefficient1) == (that.Coefficient1)) && ((Coefficient2) == (that.Coefficient2)) && ((Coefficient3) == (that.Coefficient3)) && ((Coefficient4) == (that.Coefficient4)) && ((Coefficient5) == (that.Coefficient5)) && ((Coefficient6) == (that.Coefficient6));
      }
      /// <summary>
      /// Public fields that callers read and write directly. The suffixes 0 to 6 are their only
      /// distinction.
      /// </summary>
      public double Coefficient0;
      public double Coefficient1;
      public double Coefficient2;
      public double Coefficient3;
      public double Coefficient4;
      public double Coefficient5;
      public double Coefficient6;
      
  }
  
}
}

namespace Velroren.Production.PVTToolboxWrapper
{
  public partial class ComponentLibrary : IDisposable
  {
    /// <summary>
    /// Native library this wrapper owns. EndComponentLibrary releases it and then leaves the field
    /// null.
    /// </summary>
    private unsafe Velroren.PVTToolbox.Model.ComponentLibrary* m_pvtToolboxComponentLibrary;

        /// <summary>
        /// Uses the same teardown order as EndFluidComponent: clear the field, destroy, then delete
        /// the 8-byte block.
        /// </summary>
        private unsafe void EndComponentLibrary()
        {
            Velroren.PVTToolbox.Model.ComponentLibrary * tempPointer = m_pvtToolboxComponentLibrary;
            if(tempPointer != null)
            {
                m_pvtToolboxComponentLibrary = null;
                Module1.DestroyComponentLibrary(tempPointer);
                Module1.delete( tempPointer, 8ul);
            }
            GC.KeepAlive(this);
            
        }
    /// <summary>
    /// The count is fetched from the native library on every read; the wrapper caches nothing.
    /// </summary>
    public unsafe int NumberOfComponents  {
          get {
              int rv = Module1.GetNumberOfComponents(m_pvtToolboxComponentLibrary);
              GC.KeepAlive(this);
              return rv;
          }
          
          
    }
      /// <summary>
      /// Hands out the raw pointer without transferring ownership. Any copy becomes invalid once
      /// Dispose has run.
      /// </summary>
      public unsafe Velroren.PVTToolbox.Model.ComponentLibrary* PVTToolboxComponentLibrary  {
          get {
              return m_pvtToolboxComponentLibrary;
          }
          
          
    }
    /// <summary>
    /// Releases the native library only on the disposing path.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        EndComponentLibrary();
      }
    }
  
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
  
}
}
