/*
 * Maps a seabed-backed well head onto columns of its root record. Five reference properties store
 * another object's integer key in a column, and the remaining properties read and write numbers,
 * 0/1 flags and enum strings directly. Each reference property keeps its resolved object in its
 * own cache field. Its setter captures the outgoing value, clears the cache, rewrites the column
 * and then puts the new value into the cache. Reads fetch the root part with
 * EntityCreateOption.Create, while writes use EntityCreateOption.Update.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using JetBrains.Annotations;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
  using System.Diagnostics.CodeAnalysis;

  public partial class WellHeadSeabedImpl : EquipmentSeabedImpl, IImplWellHead
  {      
/// <summary>
/// The model this well head belongs to; it is the only reference property whose setter also
/// notifies the models on both sides of the change.
/// </summary>
[CachedAttribute]
    public IImplModel Model
    {
      get
      {
        // Reads go through modelCache, with LoadModel handed to Get rather than the column being
        // read here.
        return modelCache.Get(LoadModel);
      }

      set
      {
        // A null value always passes this test, so assigning null reruns the whole sequence even
        // when Model is already null; a non-null value equal by reference to the current one is
        // skipped.
        if (value == null || (object)value != (object)Model)
        {
          // Read before modelCache.Uncache and before the column is rewritten, so it holds the
          // outgoing model needed for the notification below.
          IImplModel previousModel = Model;
          SubscribeToObjectDeleted(value, this, DispatchObjectDeleted6);
          modelCache.Uncache();

          // The key is written only when the new model is non-null, IsGood and has a root part;
          // otherwise the column is set to null, so a model that is not good clears the link just
          // as null does.
          if (value != null && value.IsGood && ((ModelSeabedImpl)value).GetRootPart(EntityCreateOption.Create) != null)
          {
            // Stores the new model's integer from its own root part, read under the same column
            // key that every reference setter here uses for the target's key.
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 31204), ((ModelSeabedImpl)value).GetRootPart(EntityCreateOption.Create).GetInt(dh17u8.mf5ztghr("", 1541)));
          }
          else
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 31204), null);
          }

          // The old model drops its well-head cache and raises a collection change, so it stops
          // listing this well head.
          if ((object)previousModel != null)
          {
            ((ModelSeabedImpl)previousModel).UncacheWellHeads(false);
            ((AbstractDOGObject)previousModel).RaiseCollectionChanged(dh17u8.mf5ztghr(string.Empty, 21115));
          }

          // The new model gets the same refresh, so the well head shows up in its collection; with
          // a null value both this step and the previous one are skipped where the side is null.
          if ((object)((ModelSeabedImpl)value) != null)
          {
            ((ModelSeabedImpl)value).UncacheWellHeads(false);
            ((AbstractDOGObject)value).RaiseCollectionChanged(dh17u8.mf5ztghr(string.Empty, 21115));
          }

          // The cache is refilled only after the column is written, so the next read returns value
          // without reloading.
          modelCache.Update(value);
        }
      }
    }
/// <summary>
/// Follows the same sequence as Model, using its own column, cache and DispatchObjectDeleted7
/// handler, but notifies no other object.
/// </summary>
[CachedAttribute]
    public IImplFlowCorrelation OverrideCorrelation
    {
      get
      {
        return flowCorrelationCache.Get(LoadFlowCorrelation);
      }

      set
      {
        if (value == null || (object)value != (object)OverrideCorrelation)
        {
          IImplFlowCorrelation previousCorrelation = OverrideCorrelation;
          SubscribeToObjectDeleted(value, this, DispatchObjectDeleted7);
          flowCorrelationCache.Uncache();

          if (value != null && value.IsGood && ((FlowCorrelationSeabedImpl)value).GetRootPart(EntityCreateOption.Create) != null)
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 26327), ((FlowCorrelationSeabedImpl)value).GetRootPart(EntityCreateOption.Create).GetInt(dh17u8.mf5ztghr("", 1541)));
          }
          else
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 26327), null);
          }

          flowCorrelationCache.Update(value);
        }
      }
    }
/// <summary>
/// Same write sequence as OverrideCorrelation, on a separate column, using
/// deWaardCorrosionModelCache and DispatchObjectDeleted8.
/// </summary>
[CachedAttribute]
    public IImplDeWaardCorrosionModel OverrideDeWaardCorrosionModel
    {
      get
      {
        return deWaardCorrosionModelCache.Get(LoadDeWaardCorrosionModel);
      }

      set
      {
        if (value == null || (object)value != (object)OverrideDeWaardCorrosionModel)
        {
          IImplDeWaardCorrosionModel previousDeWaardModel = OverrideDeWaardCorrosionModel;
          SubscribeToObjectDeleted(value, this, DispatchObjectDeleted8);
          deWaardCorrosionModelCache.Uncache();

          if (value != null && value.IsGood && ((DeWaardCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Create) != null)
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 27282), ((DeWaardCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Create).GetInt(dh17u8.mf5ztghr("", 1541)));
          }
          else
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 27282), null);
          }

          deWaardCorrosionModelCache.Update(value);
        }
      }
    }
/// <summary>
/// Same write sequence as OverrideCorrelation, using tpaCorrosionModelCache and
/// DispatchObjectDeleted9.
/// </summary>
[CachedAttribute]
    public IImplTpaCorrosionModel OverrideTpaCorrosionModel
    {
      get
      {
        return tpaCorrosionModelCache.Get(LoadTpaCorrosionModel);
      }

      set
      {
        if (value == null || (object)value != (object)OverrideTpaCorrosionModel)
        {
          IImplTpaCorrosionModel previousTpaModel = OverrideTpaCorrosionModel;
          SubscribeToObjectDeleted(value, this, DispatchObjectDeleted9);
          tpaCorrosionModelCache.Uncache();

          if (value != null && value.IsGood && ((TpaCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Create) != null)
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 44189), ((TpaCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Create).GetInt(dh17u8.mf5ztghr("", 1541)));
          }
          else
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 44189), null);
          }

          tpaCorrosionModelCache.Update(value);
        }
      }
    }
/// <summary>
/// Same write sequence as OverrideCorrelation, using heatTransferOptionsCache and
/// DispatchObjectDeleted10.
/// </summary>
[CachedAttribute]
    public IImplHeatTransferOptions OverrideTransferOptions
    {
      get
      {
        return heatTransferOptionsCache.Get(LoadHeatTransferOptions);
      }

      set
      {
        if (value == null || (object)value != (object)OverrideTransferOptions)
        {
          IImplHeatTransferOptions previousTransferOptions = OverrideTransferOptions;
          SubscribeToObjectDeleted(value, this, DispatchObjectDeleted10);
          heatTransferOptionsCache.Uncache();

          if (value != null && value.IsGood && ((HeatTransferOptionsSeabedImpl)value).GetRootPart(EntityCreateOption.Create) != null)
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 25478), ((HeatTransferOptionsSeabedImpl)value).GetRootPart(EntityCreateOption.Create).GetInt(dh17u8.mf5ztghr("", 1541)));
          }
          else
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 25478), null);
          }

          heatTransferOptionsCache.Update(value);
        }
      }
    }
  
/// <summary>
/// Stored as an integer: any nonzero value reads as true, and writes store only 1 or 0, so a stored
/// 2 reads true and is saved back as 1.
/// </summary>
public bool IsMultiPointing
    {
    get {int storedValue=GetInt(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",31248));
    bool result=false;if(storedValue!=0){result=true;}return result;}
    set {int storedValue=0;if(value){storedValue=1;}PutInt(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",31248),storedValue);}
    }

/// <summary>
/// Uses the same 0/1 integer encoding as IsMultiPointing, in its own column.
/// </summary>
public bool IsTemplate
    {
    get {int storedValue=GetInt(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",3012));
    bool result=false;if(storedValue!=0){result=true;}return result;}
    set {int storedValue=0;if(value){storedValue=1;}PutInt(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",3012),storedValue);}
    }

/// <summary>
/// The attribute tags the stored double with the Liquid_Flowrate quantity, and the value is read
/// and written as is with no conversion here.
/// </summary>
[UnitMeasurementAttribute("Liquid_Flowrate")]
    public double LiquidFlowRate
    {
    get {return GetDouble(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",7883));}
    set {PutDouble(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",7883),value);}
    }

[UnitMeasurementAttribute("Mass_Flowrate")]
    public double MassFlowRate
    {
    get {return GetDouble(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",43655));}
    set {PutDouble(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",43655),value);}
    }

/// <summary>
/// MaximumInjectionRate, MinimumInjectionRate and TargetInjectionRate all carry the Gas_Flowrate
/// unit but live in separate columns.
/// </summary>
[UnitMeasurementAttribute("Gas_Flowrate")]
    public double MaximumInjectionRate
    {
    get {return GetDouble(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",54470));}
    set {PutDouble(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",54470),value);}
    }

[UnitMeasurementAttribute("Gas_Flowrate")]
    public double MinimumInjectionRate
    {
    get {return GetDouble(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",46972));}
    set {PutDouble(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",46972),value);}
    }

/// <summary>
/// Tagged as Differential_Pressure, which is a different unit from the absolute Pressure used by
/// SurfaceGasPressure.
/// </summary>
[UnitMeasurementAttribute("Differential_Pressure")]
    public double MinValveInjectionDP
    {
    get {return GetDouble(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",58163));}
    set {PutDouble(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",58163),value);}
    }

/// <summary>
/// The enum is stored as a string: ConvertToString produces the text on write, and
/// ConvertToNitrogenTemperatureCorrectionType parses it back on read.
/// </summary>
public NitrogenTemperatureCorrectionType NitrogenCorrectionType
    {
    get {return ConvertToNitrogenTemperatureCorrectionType(GetString(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",10647)));}
    set {PutString(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",10647),ConvertToString(value));}
    }

/// <summary>
/// Another 0/1 integer flag that is stored separately from the override corrosion model references
/// above.
/// </summary>
public bool OverrideCorrosion
    {
    get {int storedValue=GetInt(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",44803));
    bool result=false;if(storedValue!=0){result=true;}return result;}
    set {int storedValue=0;if(value){storedValue=1;}PutInt(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",44803),storedValue);}
    }

/// <summary>
/// Uses the same string round trip as NitrogenCorrectionType, through the PressureGradientType
/// converters.
/// </summary>
public PressureGradientType PressureGradientType
    {
    get {return ConvertToPressureGradientType(GetString(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",39485)));}
    set {PutString(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",39485),ConvertToString(value));}
    }

[UnitMeasurementAttribute("Pressure")]
    public double SurfaceGasPressure
    {
    get {return GetDouble(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",27923));}
    set {PutDouble(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",27923),value);}
    }

[UnitMeasurementAttribute("Temperature")]
    public double SurfaceGasTemperature
    {
    get {return GetDouble(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",10775));}
    set {PutDouble(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",10775),value);}
    }

[UnitMeasurementAttribute("Gas_Flowrate")]
    public double TargetInjectionRate
    {
    get {return GetDouble(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",22840));}
    set {PutDouble(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",22840),value);}
    }

/// <summary>
/// A Length-tagged depth, stored as a plain double like the other measured values.
/// </summary>
[UnitMeasurementAttribute("Length")]
    public double TempCorrectionStartingDepth
    {
    get {return GetDouble(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",39288));}
    set {PutDouble(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",39288),value);}
    }

/// <summary>
/// Creates a new StringDataModelType from a fixed key on every call instead of caching one.
/// </summary>
public override IDataModelType RootModelType
    {
    get {return new StringDataModelType(dh17u8.mf5ztghr("",48704));}
    }
  }
}
