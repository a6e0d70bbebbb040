/*
 * Exposes the single-point calibration's stored settings as properties over a dictionary-backed
 * root record. Each calibration-factor reference is kept as an integer key in a named column and
 * served through its own cache field. Each of their setters registers a deletion handler for the
 * new object, drops the cache, writes the key or null, and then refills the cache. Correlation
 * choices are stored as converted strings, the test temperature as a double, and the oil-density
 * switch as an integer. Static deletion dispatchers cast the event's target back to this class and
 * forward the deleted object to a numbered handler.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public partial class SinglePointCalibrationSeabedImpl : BlackOilCalibrationSeabedImpl, IImplSinglePointCalibration, IImplBlackOilCalibration, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplBlackOilCalibration>, IEquatable<IImplSinglePointCalibration>
  {
    /// <summary>
    /// Reference to the factor data for oil FVF above the bubble point, cached in factorDataCache5
    /// and persisted as the referenced object's Key in column
    /// "QL.Fvf.AboveBpCalibrationFactorData".
    /// </summary>
    [Cached]
    public IImplCalibrationFactorData OilFvfAboveBpCalibrationFactorData
    {
      get
      {
        // The loader delegate is handed to the cache, so reading goes through factorDataCache5
        // rather than straight to the column.
        return this.factorDataCache5.Get(new Func<IImplCalibrationFactorData>(this.LoadOilFvfAboveBpCalibrationFactorData));
      }
      set
      {
        // Null always passes this test, so assigning null re-runs the clearing steps even when
        // nothing is set. A non-null value is compared by reference with the current one, and
        // assigning the same object again does nothing.
        if (value == null || value != this.OilFvfAboveBpCalibrationFactorData)
        {
          IImplCalibrationFactorData factorDataSeabedImpl = this.OilFvfAboveBpCalibrationFactorData;
          // The deletion handler is registered before anything is written, and it is registered
          // even when the value will be stored as null below.
          this.SubscribeToObjectDeleted((IDomainObjectImpl) value, (INuIdentifiable) this, new ObjectDeletedDispatchedHandler(this.OnOilFvfAboveBpCalibrationFactorDataDeleted));
          // The cache is dropped before the column changes so that no read in between returns the
          // old reference.
          this.factorDataCache5.Uncache();
          // The key is stored only when the value exists, reports IsGood and already has a root
          // record; GetRootPart with Either does not create one. The cast assumes the concrete
          // CalibrationFactorDataSeabedImpl type. This object's own record is opened with Create,
          // so even clearing creates it.
          if (value != null && value.IsGood && ((CalibrationFactorDataSeabedImpl) value).GetRootPart(EntityCreateOption.Either) != null)
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Fvf.AboveBpCalibrationFactorData", (object) ((CalibrationFactorDataSeabedImpl) value).GetRootPart(EntityCreateOption.Either).GetInt(nameof (Key)));
          else
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Fvf.AboveBpCalibrationFactorData", (object) null);
          // The cache receives the passed object in every branch, including one whose column was
          // just set to null because it was not good or had no root record.
          this.factorDataCache5.Update(value);
        }
      }
    }

    /// <summary>
    /// Correlation choice kept as text in "QL.Fvf.AboveBpCorrelationType". Reads use Either so they
    /// do not create the record, while writes use Create.
    /// </summary>
    public OilDensityAboveBubblePointCorrelation OilFVFAboveBpCorrelation
    {
      get
      {
        return ConvertToOilDensityAboveBubblePointCorrelation(this.GetString((IDictionaryObject) this.GetRootPart(EntityCreateOption.Either), "QL.Fvf.AboveBpCorrelationType"));
      }
      set
      {
        this.PutString((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Fvf.AboveBpCorrelationType", ConvertToString(value), false, 64);
      }
    }

    /// <summary>
    /// Same pattern as the property above, using factorDataCache6 and column
    /// "QL.Fvf.AtOrBelowBpCalibrationFactorData".
    /// </summary>
    [Cached]
    public IImplCalibrationFactorData OilFvfAtOrBelowBpCalibrationFactorData
    {
      get
      {
        return this.factorDataCache6.Get(new Func<IImplCalibrationFactorData>(this.LoadOilFvfAtOrBelowBpCalibrationFactorData));
      }
      set
      {
        if (value == null || value != this.OilFvfAtOrBelowBpCalibrationFactorData)
        {
          IImplCalibrationFactorData factorDataSeabedImpl = this.OilFvfAtOrBelowBpCalibrationFactorData;
          this.SubscribeToObjectDeleted((IDomainObjectImpl) value, (INuIdentifiable) this, new ObjectDeletedDispatchedHandler(this.OnOilFvfAtOrBelowBpCalibrationFactorDataDeleted));
          this.factorDataCache6.Uncache();
          // Identical guard to the one above: only a good value that already has a root record
          // gets its Key written.
          if (value != null && value.IsGood && ((CalibrationFactorDataSeabedImpl) value).GetRootPart(EntityCreateOption.Either) != null)
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Fvf.AtOrBelowBpCalibrationFactorData", (object) ((CalibrationFactorDataSeabedImpl) value).GetRootPart(EntityCreateOption.Either).GetInt(nameof (Key)));
          else
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Fvf.AtOrBelowBpCalibrationFactorData", (object) null);
          this.factorDataCache6.Update(value);
        }
      }
    }

    /// <summary>
    /// Same pattern again, with factorDataCache7 and column
    /// "QL.Viscosity.AboveBpCalibrationFactorData".
    /// </summary>
    [Cached]
    public IImplCalibrationFactorData OilViscosityAboveBpCalibrationFactorData
    {
      get
      {
        return this.factorDataCache7.Get(new Func<IImplCalibrationFactorData>(this.LoadOilViscosityAboveBpCalibrationFactorData));
      }
      set
      {
        if (value == null || value != this.OilViscosityAboveBpCalibrationFactorData)
        {
          IImplCalibrationFactorData factorDataSeabedImpl = this.OilViscosityAboveBpCalibrationFactorData;
          this.SubscribeToObjectDeleted((IDomainObjectImpl) value, (INuIdentifiable) this, new ObjectDeletedDispatchedHandler(this.OnOilViscosityAboveBpCalibrationFactorDataDeleted));
          this.factorDataCache7.Uncache();
          if (value != null && value.IsGood && ((CalibrationFactorDataSeabedImpl) value).GetRootPart(EntityCreateOption.Either) != null)
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Viscosity.AboveBpCalibrationFactorData", (object) ((CalibrationFactorDataSeabedImpl) value).GetRootPart(EntityCreateOption.Either).GetInt(nameof (Key)));
          else
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Viscosity.AboveBpCalibrationFactorData", (object) null);
          this.factorDataCache7.Update(value);
        }
      }
    }

    /// <summary>
    /// Same pattern, with factorDataCache8 and column
    /// "QL.Viscosity.AtOrBelowBpCalibrationFactorData".
    /// </summary>
    [Cached]
    public IImplCalibrationFactorData OilViscosityAtOrBelowBpCalibrationFactorData
    {
      get
      {
        return this.factorDataCache8.Get(new Func<IImplCalibrationFactorData>(this.LoadOilViscosityAtOrBelowBpCalibrationFactorData));
      }
      set
      {
        if (value == null || value != this.OilViscosityAtOrBelowBpCalibrationFactorData)
        {
          IImplCalibrationFactorData factorDataSeabedImpl = this.OilViscosityAtOrBelowBpCalibrationFactorData;
          this.SubscribeToObjectDeleted((IDomainObjectImpl) value, (INuIdentifiable) this, new ObjectDeletedDispatchedHandler(this.OnOilViscosityAtOrBelowBpCalibrationFactorDataDeleted));
          this.factorDataCache8.Uncache();
          if (value != null && value.IsGood && ((CalibrationFactorDataSeabedImpl) value).GetRootPart(EntityCreateOption.Either) != null)
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Viscosity.AtOrBelowBpCalibrationFactorData", (object) ((CalibrationFactorDataSeabedImpl) value).GetRootPart(EntityCreateOption.Either).GetInt(nameof (Key)));
          else
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Viscosity.AtOrBelowBpCalibrationFactorData", (object) null);
          this.factorDataCache8.Update(value);
        }
      }
    }

    /// <summary>
    /// Names the root data model type "QL.SinglePointCalibrationData". A new StringDataModelType is
    /// built on every read.
    /// </summary>
    public override IDataModelType RootModelType
    {
      get
      {
        return (IDataModelType) new StringDataModelType("QL.SinglePointCalibrationData");
      }
    }

    /// <summary>
    /// Read-only collection of test points. Unlike the factor-data properties it has no setter, and
    /// its cache is filled by TeInputModelDataCollection.
    /// </summary>
    [Cached]
    public IDomainObjectCollection<IImplCalibrationTestData> TestDataPoints
    {
      get
      {
        return this.testDataCache.Get(new Func<DomainObjectCollection<IImplCalibrationTestData>>(this.TeInputModelDataCollection));
      }
    }

    /// <summary>
    /// Stored as a plain double under "QL.TestTemperature"; the attribute tags it with the
    /// Temperature unit category.
    /// </summary>
    [UnitMeasurement("Temperature")]
    public double TestTemperature
    {
      get
      {
        return this.GetDouble((IDictionaryObject) this.GetRootPart(EntityCreateOption.Either), "QL.TestTemperature");
      }
      set
      {
        // Writing uses Create, so setting the temperature creates the root record if it is absent.
        this.PutDouble((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.TestTemperature", value, false);
      }
    }

    public bool UseOilDensity
    {
      get
      {
        // Stored as an integer rather than a boolean.
        int num = this.GetInt((IDictionaryObject) this.GetRootPart(EntityCreateOption.Either), "QL.UseOilDensity");
        bool flag = false;
        // Any non-zero stored value reads as true; for example, a stored 2 gives true and a stored
        // 0 gives false.
        if (num != 0)
          flag = true;
        return flag;
      }
      set
      {
        int num = 0;
        // The setter only ever writes 0 or 1, so values other than these can come only from
        // elsewhere.
        if (value)
          num = 1;
        this.PutInt((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.UseOilDensity", num, false);
      }
    }

    /// <summary>
    /// Water FVF factor data, cached in factorDataCache9 and persisted in column
    /// "QL.Water.FvfCalibrationFactorData" by the same set sequence as the oil properties.
    /// </summary>
    [Cached]
    public IImplCalibrationFactorData WaterFvfCalibrationFactorData
    {
      get
      {
        return this.factorDataCache9.Get(new Func<IImplCalibrationFactorData>(this.LoadWaterFvfCalibrationFactorData));
      }
      set
      {
        if (value == null || value != this.WaterFvfCalibrationFactorData)
        {
          IImplCalibrationFactorData factorDataSeabedImpl = this.WaterFvfCalibrationFactorData;
          this.SubscribeToObjectDeleted((IDomainObjectImpl) value, (INuIdentifiable) this, new ObjectDeletedDispatchedHandler(this.OnWaterFvfCalibrationFactorDataDeleted));
          this.factorDataCache9.Uncache();
          // The Key is written only for a good value with an existing root record; otherwise the
          // column is nulled while the cache still takes the value.
          if (value != null && value.IsGood && ((CalibrationFactorDataSeabedImpl) value).GetRootPart(EntityCreateOption.Either) != null)
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Water.FvfCalibrationFactorData", (object) ((CalibrationFactorDataSeabedImpl) value).GetRootPart(EntityCreateOption.Either).GetInt(nameof (Key)));
          else
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Water.FvfCalibrationFactorData", (object) null);
          this.factorDataCache9.Update(value);
        }
      }
    }

    /// <summary>
    /// Water FVF correlation kept as text in "QL.Water.FvfCorrelationType" and converted through
    /// ConvertToWaterFvfCorrelation on every read.
    /// </summary>
    public WaterFvfCorrelation WaterFvfCorrelation
    {
      get
      {
        return ConvertToWaterFvfCorrelation(this.GetString((IDictionaryObject) this.GetRootPart(EntityCreateOption.Either), "QL.Water.FvfCorrelationType"));
      }
      set
      {
        this.PutString((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Water.FvfCorrelationType", ConvertToString(value), false, 64);
      }
    }

    /// <summary>
    /// Water viscosity factor data, cached in factorDataCache10 under column
    /// "QL.Water.ViscosityCalibrationFactorData".
    /// </summary>
    [Cached]
    public IImplCalibrationFactorData WaterViscosityCalibrationFactorData
    {
      get
      {
        return this.factorDataCache10.Get(new Func<IImplCalibrationFactorData>(this.LoadWaterViscosityCalibrationFactorData));
      }
      set
      {
        if (value == null || value != this.WaterViscosityCalibrationFactorData)
        {
          IImplCalibrationFactorData factorDataSeabedImpl = this.WaterViscosityCalibrationFactorData;
          this.SubscribeToObjectDeleted((IDomainObjectImpl) value, (INuIdentifiable) this, new ObjectDeletedDispatchedHandler(this.OnWaterViscosityCalibrationFactorDataDeleted));
          this.factorDataCache10.Uncache();
          // Same guard as the other factor-data setters; only the column name and cache field
          // differ.
          if (value != null && value.IsGood && ((CalibrationFactorDataSeabedImpl) value).GetRootPart(EntityCreateOption.Either) != null)
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Water.ViscosityCalibrationFactorData", (object) ((CalibrationFactorDataSeabedImpl) value).GetRootPart(EntityCreateOption.Either).GetInt(nameof (Key)));
          else
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Water.ViscosityCalibrationFactorData", (object) null);
          this.factorDataCache10.Update(value);
        }
      }
    }

    /// <summary>
    /// Water viscosity correlation stored as text in "QL.Water.ViscosityCorrelationType". It is
    /// read with Either and written with Create, like the other correlations.
    /// </summary>
    public WaterViscosityCorrelation WaterViscosityCorrelation
    {
      get
      {
        return ConvertToWaterViscosityCorrelation(this.GetString((IDictionaryObject) this.GetRootPart(EntityCreateOption.Either), "QL.Water.ViscosityCorrelationType"));
      }
      set
      {
        this.PutString((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.Create), "QL.Water.ViscosityCorrelationType", ConvertToString(value), false, 64);
      }
    }

    /// <summary>
    /// The dispatcher is static and holds no instance, so it recovers the receiving object from
    /// args.TargetObject. The cast throws InvalidCastException if the target is not a
    /// SinglePointCalibrationSeabedImpl.
    /// </summary>
    private static void OnDispatchedObjectDeleted1(
      object sender,
      ObjectDeletedDispatchedEventArgs args)
    {
      ((SinglePointCalibrationSeabedImpl) args.TargetObject).HandleDeletedObject1(args.DeletedObject, (INuIdentifiable) null);
    }

    /// <summary>
    /// Forwards to handler 2 in the same way, passing only the deleted object and a null second
    /// argument.
    /// </summary>
    private static void OnDispatchedObjectDeleted2(
      object sender,
      ObjectDeletedDispatchedEventArgs args)
    {
      ((SinglePointCalibrationSeabedImpl) args.TargetObject).HandleDeletedObject2(args.DeletedObject, (INuIdentifiable) null);
    }

    /// <summary>
    /// Same dispatch shape, forwarding to HandleDeletedObject3.
    /// </summary>
    private static void OnDispatchedObjectDeleted3(
      object sender,
      ObjectDeletedDispatchedEventArgs args)
    {
      ((SinglePointCalibrationSeabedImpl) args.TargetObject).HandleDeletedObject3(args.DeletedObject, (INuIdentifiable) null);
    }

    /// <summary>
    /// Same dispatch shape, forwarding to HandleDeletedObject4.
    /// </summary>
    private static void OnDispatchedObjectDeleted4(
      object sender,
      ObjectDeletedDispatchedEventArgs args)
    {
      ((SinglePointCalibrationSeabedImpl) args.TargetObject).HandleDeletedObject4(args.DeletedObject, (INuIdentifiable) null);
    }

    /// <summary>
    /// Same dispatch shape, forwarding to HandleDeletedObject5.
    /// </summary>
    private static void OnDispatchedObjectDeleted5(
      object sender,
      ObjectDeletedDispatchedEventArgs args)
    {
      ((SinglePointCalibrationSeabedImpl) args.TargetObject).HandleDeletedObject5(args.DeletedObject, (INuIdentifiable) null);
    }

    /// <summary>
    /// Same dispatch shape, forwarding to HandleDeletedObject6.
    /// </summary>
    private static void OnDispatchedObjectDeleted6(
      object sender,
      ObjectDeletedDispatchedEventArgs args)
    {
      ((SinglePointCalibrationSeabedImpl) args.TargetObject).HandleDeletedObject6(args.DeletedObject, (INuIdentifiable) null);
    }

    /// <summary>
    /// Same dispatch shape, forwarding to HandleDeletedObject7.
    /// </summary>
    private static void OnDispatchedObjectDeleted7(
      object sender,
      ObjectDeletedDispatchedEventArgs args)
    {
      ((SinglePointCalibrationSeabedImpl) args.TargetObject).HandleDeletedObject7(args.DeletedObject, (INuIdentifiable) null);
    }

    /// <summary>
    /// Same dispatch shape, forwarding to HandleDeletedObject8.
    /// </summary>
    private static void OnDispatchedObjectDeleted8(
      object sender,
      ObjectDeletedDispatchedEventArgs args)
    {
      ((SinglePointCalibrationSeabedImpl) args.TargetObject).HandleDeletedObject8(args.DeletedObject, (INuIdentifiable) null);
    }

    /// <summary>
    /// Same dispatch shape, forwarding to HandleDeletedObject9.
    /// </summary>
    private static void OnDispatchedObjectDeleted9(
      object sender,
      ObjectDeletedDispatchedEventArgs args)
    {
      ((SinglePointCalibrationSeabedImpl) args.TargetObject).HandleDeletedObject9(args.DeletedObject, (INuIdentifiable) null);
    }

    /// <summary>
    /// Same dispatch shape, forwarding to HandleDeletedObject10.
    /// </summary>
    private static void OnDispatchedObjectDeleted10(
      object sender,
      ObjectDeletedDispatchedEventArgs args)
    {
      ((SinglePointCalibrationSeabedImpl) args.TargetObject).HandleDeletedObject10(args.DeletedObject, (INuIdentifiable) null);
    }

    /// <summary>
    /// Last of the eleven numbered dispatchers. Like the rest, it ignores sender and relies
    /// entirely on the target stored in the event arguments.
    /// </summary>
    private static void OnDispatchedObjectDeleted11(
      object sender,
      ObjectDeletedDispatchedEventArgs args)
    {
      ((SinglePointCalibrationSeabedImpl) args.TargetObject).HandleDeletedObject11(args.DeletedObject, (INuIdentifiable) null);
    }
  }
}
