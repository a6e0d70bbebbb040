/*
 * Wraps native black-oil tuning controls, property results, tuning results, the tuner and a Result
 * value in disposable managed classes. Each constructor allocates a fixed-size block with
 * Module1.@new and builds the native object in it with a Module1 Construct call. It frees that
 * block only if construction throws. The matching End method later releases the block using the
 * same byte count. Most setters and getters pass the owned pointer to Module1 and then call
 * GC.KeepAlive(this) so the wrapper outlives the native call, while GetNativePointer and
 * PVTToolboxResult hand out the raw pointer without giving up ownership.
 */
using System;
using System.Runtime.InteropServices;


namespace Velroren.Production.PVTToolboxWrapper
{
  public partial class BlackOilTuningControls : IDisposable
  {
    private unsafe Velroren.PVTToolbox.Common.BlackOilTuningControls* m_BlackOilTuningControls;

    /// <summary>
    /// Builds new controls in a fresh block from the given native controls. The wrapper frees its
    /// own block and never pvalue.
    /// </summary>
    public unsafe BlackOilTuningControls(Velroren.PVTToolbox.Common.BlackOilTuningControls* pvalue)
      
    {

        // 168 is the byte size given both to @new and to every delete for this type, so all of
        // those uses must stay equal.
        Velroren.PVTToolbox.Common.BlackOilTuningControls * tempPointer = (Velroren.PVTToolbox.Common.BlackOilTuningControls *)Module1.@new(168ul);
        bool constructed = false;
        try
        {
            if(tempPointer == null)
            {
                m_BlackOilTuningControls = null;          
            }
            else
            {   
            
                m_BlackOilTuningControls = Module1.ConstructBlackOilTuningControls(tempPointer, pvalue);
            }
            // Also reached when the allocation was null, so only an exception from the Construct
            // call makes the finally block free the raw memory.
            constructed = true;
        }

        finally
        {
            if(!constructed)
            {
                // Frees the raw block only after a failed construction, so no object is left
                // half-built.
                Module1.delete( tempPointer, 168ul);
            }
        }

        GC.KeepAlive(this);

    }
    /// <summary>
    /// Parameterless constructor with the same allocation and cleanup steps, but the native object
    /// is built without a source object.
    /// </summary>
    public unsafe BlackOilTuningControls()
    {
        Velroren.PVTToolbox.Common.BlackOilTuningControls * tempPointer = (Velroren.PVTToolbox.Common.BlackOilTuningControls *)Module1.@new(168ul);
        bool constructed = false;
        try
        {
            if(tempPointer == null)
            {
                m_BlackOilTuningControls = null;          
            }
            else
            {   
            
                m_BlackOilTuningControls = Module1.ConstructBlackOilTuningControls(tempPointer);
            }
            constructed = true;
        }

        finally
        {
            if(!constructed)
            {
                // Same 168-byte release as in the copying constructor.
                Module1.delete( tempPointer, 168ul);
            }
        }

        GC.KeepAlive(this);

    }
        private unsafe void EndBlackOilTuningControls()
        {
            Velroren.PVTToolbox.Common.BlackOilTuningControls * tempPointer = m_BlackOilTuningControls;
            // A null field means the controls were already released, so a second Dispose does
            // nothing.
            if(tempPointer != null)
            {
                // Unlike EndFluidComponent, the field is cleared only after both Destroy and
                // delete have returned; if either throws, the pointer is still held.
                Module1.DestroyBlackOilTuningControls(tempPointer);
                Module1.delete( tempPointer, 168ul);
                m_BlackOilTuningControls = null;
            }
            GC.KeepAlive(this);
            
        }
    /// <summary>
    /// Raw pointer for passing to other native calls. It stays owned by this wrapper, must not be
    /// freed by the caller, and dangles after Dispose.
    /// </summary>
    public unsafe Velroren.PVTToolbox.Common.BlackOilTuningControls* GetNativePointer(){
        return m_BlackOilTuningControls ;
    }
    /// <summary>
    /// Each setter writes straight into the native controls; the managed side neither checks nor
    /// stores the value.
    /// </summary>
    public unsafe void SetOptimizerAccuracy(double accuracy)
    {
        Module1.SetOptimizerAccuracy(m_BlackOilTuningControls, accuracy);
        GC.KeepAlive(this);
    }
    public unsafe void SetOptimizerPrecision(double controlPrecision)
    {
        Module1.SetOptimizerPrecision(m_BlackOilTuningControls, controlPrecision);
        GC.KeepAlive(this);
    }
    /// <summary>
    /// The int is passed through unchanged to the native setter.
    /// </summary>
    public unsafe void SetOptimizerMaxFunction(int nMaxFunction)
    {
        Module1.SetOptimizerMaxFunction(m_BlackOilTuningControls, nMaxFunction);
        GC.KeepAlive(this);
    }
    /// <summary>
    /// The managed enum is cast to the native one by numeric value, so the two must keep matching
    /// numbers.
    /// </summary>
    public unsafe void SetTuningMode(pvtEnumBlackOilTuningParameters tuningMode)
    {
        Module1.SetTuningMode(m_BlackOilTuningControls, (Velroren.PVTToolbox.Common.pvtEnumBlackOilTuningParameters)tuningMode);
        GC.KeepAlive(this);
    }
    /// <summary>
    /// The bool is marshalled as a single byte.
    /// </summary>
    public unsafe void SetFVFValuesAreDensities([MarshalAs(UnmanagedType.U1)] bool fvfValuesAreDensities)
    {
        Module1.SetFVFValuesAreDensities(m_BlackOilTuningControls, fvfValuesAreDensities);
        GC.KeepAlive(this);
    }
    /// <summary>
    /// id is an int cast to the native factor-ID enum without any check, so any int reaches Module1
    /// and callers must pass a value of that enum. factorMin and factorMax go through unchanged,
    /// and nothing here checks that min is not above max.
    /// </summary>
    public unsafe void SetFactorRange(int id, double factorMin, double factorMax)
    {
        Module1.SetFactorRange(m_BlackOilTuningControls, (Velroren.PVTToolbox.Common.pvtEnumBlackOilTuningFactorID)id, factorMin, factorMax);
        GC.KeepAlive(this);
    }
    /// <summary>
    /// Same unchecked int-to-enum cast as SetFactorRange, here to the offset-ID enum.
    /// </summary>
    public unsafe void SetOffsetRange(int id, double offsetMin, double offsetMax)
    {
        Module1.SetOffsetRange(m_BlackOilTuningControls, (Velroren.PVTToolbox.Common.pvtEnumBlackOilTuningOffsetID) id, offsetMin, offsetMax);
        GC.KeepAlive(this);
    }
    public unsafe void SetDeadOilViscosityTuning([MarshalAs(UnmanagedType.U1)] bool val)
    {
        Module1.SetDeadOilViscosityTuning(m_BlackOilTuningControls, val);
        GC.KeepAlive(this);
    }
    /// <summary>
    /// Reads the accuracy from the native object on each call; the wrapper keeps no copy.
    /// </summary>
    public unsafe double GetOptimizerAccuracy()
    {
        double rv = Module1.GetOptimizerAccuracy(m_BlackOilTuningControls);
        GC.KeepAlive(this);
        return rv;
    }
    public unsafe double GetOptimizerPrecision()
    {
        double rv = Module1.GetOptimizerPrecision(m_BlackOilTuningControls);
        GC.KeepAlive(this);
        return rv;
    }
    public unsafe int GetOptimizerMaxFunction()
    {
        int rv = Module1.GetOptimizerMaxFunction(m_BlackOilTuningControls);
        GC.KeepAlive(this);
        return rv;
    }
    /// <summary>
    /// Casts the native tuning mode back to the managed enum by numeric value.
    /// </summary>
    public unsafe pvtEnumBlackOilTuningParameters GetTuningMode()
    {
        Velroren.PVTToolbox.Common.pvtEnumBlackOilTuningParameters rv = Module1.GetTuningMode(m_BlackOilTuningControls);
        GC.KeepAlive(this);
        return (pvtEnumBlackOilTuningParameters)rv;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool GetFVFValuesAreDensities()
    {
        bool rv = Module1.GetFVFValuesAreDensities(m_BlackOilTuningControls);
        GC.KeepAlive(this);
        return rv;
    }
    /// <summary>
    /// Releases the native controls only on the disposing path.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        EndBlackOilTuningControls();
      }
    }
  
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
  
}
}

namespace Velroren.Production.PVTToolboxWrapper
{
  public partial class BlackOilTuningPropertyResults : IDisposable
  {
    /// <summary>
    /// Owned native property results, held in a 128-byte block.
    /// </summary>
    private unsafe Velroren.PVTToolbox.Common.BlackOilTuningPropertyResults* m_BlackOilTuningPropertyResults;

    /// <summary>
    /// Builds property results in a fresh block from pvalue, which stays the caller's. The same
    /// 128-byte size is used by both cleanup paths.
    /// </summary>
    public unsafe BlackOilTuningPropertyResults(Velroren.PVTToolbox.Common.BlackOilTuningPropertyResults* pvalue)
      
    {

        Velroren.PVTToolbox.Common.BlackOilTuningPropertyResults * tempPointer = (Velroren.PVTToolbox.Common.BlackOilTuningPropertyResults *)Module1.@new(128ul);
        bool constructed = false;
        try
        {
            if(tempPointer == null)
            {
                m_BlackOilTuningPropertyResults = null;          
            }
            else
            {   
            
                m_BlackOilTuningPropertyResults = Module1.ConstructBlackOilTuningPropertyResults(tempPointer, pvalue);
            }
            constructed = true;
        }

        finally
        {
            if(!constructed)
            {
                Module1.delete( tempPointer, 128ul);
            }
        }

        GC.KeepAlive(this);

    }
        /// <summary>
        /// Destroy, then delete, then clear the field. A null field skips all three, so repeated
        /// calls do nothing.
        /// </summary>
        private unsafe void EndBlackOilTuningPropertyResults()
        {
            Velroren.PVTToolbox.Common.BlackOilTuningPropertyResults * tempPointer = m_BlackOilTuningPropertyResults;
            if(tempPointer != null)
            {
                Module1.DestroyBlackOilTuningPropertyResults(tempPointer);
                Module1.delete( tempPointer, 128ul);
                m_BlackOilTuningPropertyResults = null;
            }
            GC.KeepAlive(this);
            
        }
    /// <summary>
    /// Reads the first four bytes of the native block directly as an int, without going through
    /// Module1. It depends on the tuning mode being an int at offset zero of the native layout, and
    /// it returns an int rather than the managed enum. After Dispose the field is null, so it must
    /// not be called then.
    /// </summary>
    public unsafe int GetTuningMode()
    {
        return *(int *)m_BlackOilTuningPropertyResults;
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        EndBlackOilTuningPropertyResults();
      }
    }
  
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
  
}
}

namespace Velroren.Production.PVTToolboxWrapper
{
  public partial class BlackOilTuningResults : IDisposable
  {
    /// <summary>
    /// Owned native tuning results, held in a 24-byte block.
    /// </summary>
    private unsafe Velroren.PVTToolbox.Common.BlackOilTuningResults* m_BlackOilTuningResults;

    /// <summary>
    /// Builds tuning results from pvalue in a fresh 24-byte block; only that new block is freed
    /// later.
    /// </summary>
    public unsafe BlackOilTuningResults(Velroren.PVTToolbox.Common.BlackOilTuningResults* pvalue)
      
    {

        Velroren.PVTToolbox.Common.BlackOilTuningResults * tempPointer = (Velroren.PVTToolbox.Common.BlackOilTuningResults *)Module1.@new(24ul);
        bool constructed = false;
        try
        {
            if(tempPointer == null)
            {
                m_BlackOilTuningResults = null;          
            }
            else
            {   
            
                m_BlackOilTuningResults = Module1.ConstructBlackOilTuningResults(tempPointer, pvalue);
            }
            constructed = true;
        }

        finally
        {
            if(!constructed)
            {
                // Same 24-byte count as in the allocation and in EndBlackOilTuningResults.
                Module1.delete( tempPointer, 24ul);
            }
        }

        GC.KeepAlive(this);

    }
        private unsafe void EndBlackOilTuningResults()
        {
            // Uses the same Destroy, delete, then clear order as the other tuning wrappers.
            Velroren.PVTToolbox.Common.BlackOilTuningResults * tempPointer = m_BlackOilTuningResults;
            if(tempPointer != null)
            {
                Module1.DestroyBlackOilTuningResults(tempPointer);
                Module1.delete( tempPointer, 24ul);
                m_BlackOilTuningResults = null;
            }
            GC.KeepAlive(this);
            
        }
    /// <summary>
    /// Raw pointer, still owned by this wrapper and invalid after Dispose.
    /// </summary>
    public unsafe Velroren.PVTToolbox.Common.BlackOilTuningResults* GetNativePointer(){
        return m_BlackOilTuningResults ;
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        EndBlackOilTuningResults();
      }
    }
  
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
  }

  /// <summary>
  /// Same allocate-and-construct pattern as the other wrappers, but its teardown differs: EndResult
  /// frees the block without a Destroy step.
  /// </summary>
  public unsafe class Result : IDisposable
  {
      /// <summary>
      /// Owned 16-byte native result block.
      /// </summary>
      private unsafe Velroren.PVTToolbox.Common.Result* m_pvtToolboxResult;

      /// <summary>
      /// Builds the native result from a double in a 16-byte block.
      /// </summary>
      public unsafe Result(double value)
      
      {

          Velroren.PVTToolbox.Common.Result * tempPointer = (Velroren.PVTToolbox.Common.Result *)Module1.@new(16ul);
          bool constructed = false;
          try
          {
              if(tempPointer == null)
              {
                  m_pvtToolboxResult = null;          
              }
              else
              {   
              
                  m_pvtToolboxResult = Module1.ConstructResult(tempPointer, value);
              }
              constructed = true;
          }
  
          finally
          {
              if(!constructed)
              {
                  Module1.delete( tempPointer, 16ul);
              }
          }
  
          GC.KeepAlive(this);
  
      }
      /// <summary>
      /// Builds a separate native result from the given one, which stays the caller's.
      /// </summary>
      public unsafe Result(Velroren.PVTToolbox.Common.Result* ptrPVTToolboxResult)
      {
          Velroren.PVTToolbox.Common.Result * tempPointer = (Velroren.PVTToolbox.Common.Result *)Module1.@new(16ul);
          bool constructed = false;
          try
          {
              // Makes the same choice as the other constructors between null and a constructed
              // object, written as one conditional expression.
              m_pvtToolboxResult = tempPointer == null ? null : Module1.ConstructResult(tempPointer, ptrPVTToolboxResult);
              constructed = true;
          }
          finally
          {
              if(!constructed)
              {
                  Module1.delete( tempPointer, 16ul);
              }
          }
          GC.KeepAlive(this);
      }
      /// <summary>
      /// Parameterless construction; what Value and HasValue report for such an object is decided
      /// by the native ConstructResult.
      /// </summary>
      public unsafe Result()
      {
          Velroren.PVTToolbox.Common.Result * tempPointer = (Velroren.PVTToolbox.Common.Result *)Module1.@new(16ul);
          bool constructed = false;
          try
          {
              if(tempPointer == null)
              {
                  m_pvtToolboxResult = null;          
              }
              else
              {   
              
                  m_pvtToolboxResult = Module1.ConstructResult(tempPointer);
              }
              constructed = true;
          }
  
          finally
          {
              if(!constructed)
              {
                  Module1.delete( tempPointer, 16ul);
              }
          }
  
          GC.KeepAlive(this);
  
      }
          private unsafe void EndResult()
          {
              // Frees the block by delete alone, with no DestroyResult call, then clears the field
              // so PVTToolboxResult returns null afterwards.
              Module1.delete( m_pvtToolboxResult, 16ul);
              m_pvtToolboxResult = null;
              GC.KeepAlive(this);
              
          }
      /// <summary>
      /// Each read or write of Value goes through the native object; the wrapper keeps no copy.
      /// </summary>
      public unsafe double Value   {
          get {
              double rv = Module1.GetResultValue(m_pvtToolboxResult);
              GC.KeepAlive(this);
              return rv;
          }
          
          set {
              Module1.SetResultValue(m_pvtToolboxResult, value);
              GC.KeepAlive(this);
              
          }
          
    }
    /// <summary>
    /// Has no setter here; the flag is read from the native result on every access and marshalled
    /// as one byte.
    /// </summary>
    public unsafe bool HasValue  {
          [return: MarshalAs(UnmanagedType.U1)]
          get {
              bool rv = Module1.GetResultHasValue(m_pvtToolboxResult);
              GC.KeepAlive(this);
              return rv;
          }
          
          
    }
      /// <summary>
      /// Raw pointer given out without transferring ownership; it is null after Dispose.
      /// </summary>
      public unsafe Velroren.PVTToolbox.Common.Result* PVTToolboxResult  {
          get {
              return m_pvtToolboxResult;
          }
          
          
    }
    /// <summary>
    /// Frees the native result only on the disposing path.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        EndResult();
      }
    }
  
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
  }
  
}

namespace Velroren.Production.PVTToolboxWrapper
{
  public partial class BlackOilTuner : IDisposable
  {
    /// <summary>
    /// Owned native tuner, held in an 8-byte block.
    /// </summary>
    private unsafe Velroren.PVTToolbox.Model.BlackOilTuner* m_BlackOilTuner;

    /// <summary>
    /// Builds a tuner in a fresh block from pvalue; the wrapper frees only its own block.
    /// </summary>
    public unsafe BlackOilTuner(Velroren.PVTToolbox.Model.BlackOilTuner* pvalue)
      
    {

        Velroren.PVTToolbox.Model.BlackOilTuner * tempPointer = (Velroren.PVTToolbox.Model.BlackOilTuner *)Module1.@new(8ul);
        bool constructed = false;
        try
        {
            if(tempPointer == null)
            {
                m_BlackOilTuner = null;          
            }
            else
            {   
            
                m_BlackOilTuner = Module1.ConstructBlackOilTuner(tempPointer, pvalue);
            }
            constructed = true;
        }

        finally
        {
            if(!constructed)
            {
                Module1.delete( tempPointer, 8ul);
            }
        }

        GC.KeepAlive(this);

    }
    /// <summary>
    /// Parameterless constructor that builds the tuner without a source object, using the same
    /// cleanup on failure.
    /// </summary>
    public unsafe BlackOilTuner()
    {
        Velroren.PVTToolbox.Model.BlackOilTuner * tempPointer = (Velroren.PVTToolbox.Model.BlackOilTuner *)Module1.@new(8ul);
        bool constructed = false;
        try
        {
            if(tempPointer == null)
            {
                m_BlackOilTuner = null;          
            }
            else
            {   
            
                m_BlackOilTuner = Module1.ConstructBlackOilTuner(tempPointer);
            }
            constructed = true;
        }

        finally
        {
            if(!constructed)
            {
                Module1.delete( tempPointer, 8ul);
            }
        }

        GC.KeepAlive(this);

    }
        private unsafe void EndBlackOilTuner()
        {
            Velroren.PVTToolbox.Model.BlackOilTuner * tempPointer = m_BlackOilTuner;
            // A null field means already released, so repeated Dispose calls do nothing; otherwise
            // the order is Destroy, delete, then clear.
            if(tempPointer != null)
            {
                Module1.DestroyBlackOilTuner(tempPointer);
                Module1.delete( tempPointer, 8ul);
                m_BlackOilTuner = null;
            }
            GC.KeepAlive(this);
            
        }
    /// <summary>
    /// Hands out the owned pointer, which is valid only until Dispose.
    /// </summary>
    public unsafe Velroren.PVTToolbox.Model.BlackOilTuner* GetNativePointer(){
        return m_BlackOilTuner ;
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        EndBlackOilTuner();
      }
    }
  
  /// <summary>
  /// Releases the native tuner and suppresses finalization.
  /// </summary>
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
  }
  
}
