/*
 * Implements the Model's persisted properties as accessors over a root data part. Scalar and enum
 * values are read from and written to named columns of that part, and enum values are converted to
 * and from strings on the way. Getters call GetRootPart() with no option, while setters pass
 * CreateOption_CreateIfAbsent, so only writes ask for the root part to be created. Child
 * collections and single linked objects are served through per-property caches, each given a
 * loader delegate. Each single-link setter updates a foreign key column, a deletion subscription
 * and its cache in a fixed order.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System;

public partial class ModelSeabedImpl : ModelItemSeabedImpl, IImplModel
{
    #region Property Implementations

    /// <summary>
    /// Defines the fluid mode used by the model.
    /// </summary>
    public FluidMode FluidType
    {
      // ConvertToFluidMode maps the stored string back to a FluidMode, and the setter stores the
      // text from ConvertToString, so both conversions must agree on the spelling of every mode.
      get
      {
        return ConvertToFluidMode(this.GetString((GetRootPart()), "c6dbd6e3d5d5e1"));
      }
      set
      {
        // CreateIfAbsent lets the first assignment on a new model create the root part. The
        // trailing 64 is the same value every enum-backed setter here passes, while Name passes
        // 255 and the keyword properties pass 2000.
        this.PutString(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "c6dbd6e3d5d5e1", ConvertToString(value), false, 64);
      }
    }

    /// <summary>
    /// Defines the geothermal gradient.
    /// </summary>
    [UnitMeasurement("Geothermal_Gradient")]
    public double GeothermalGradient
    {
      get
      {
        // The value is returned exactly as stored; the UnitMeasurement attribute names its unit
        // family, and this accessor does no unit conversion.
        return this.GetDouble((GetRootPart()), "e1d2c1d7d1cfd7b1d9c1d7d6ced9c6c3d6d7");
      }
      set
      {
        this.PutDouble(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "e1d2c1d7d1cfd7b1d9c1d7d6ced9c6c3d6d7", value, false);
      }
    }

    /// <summary>
    /// Read-only: gisBookmarksCache.Get is handed IImplModel_GISBookmarks as the loader for this
    /// collection.
    /// </summary>
    [Cached]
    public IDomainObjectCollection<IImplGISBookmark> GISBookmarks
    {
      get
      {
        return gisBookmarksCache.Get(IImplModel_GISBookmarks);
      }
    }

    [Cached]
    public IDomainObjectCollection<IImplGISLayerProperty> GISLayerProperties
    {
      get
      {
        return gisLayerPropertiesCache.Get(IImplModel_GISLayerProperties);
      }
    }

    [Cached]
    public IImplGISSettings GISSettings
    {
      get
      {
        return gisSettingsCache.Get(GetInnerGISSettings);
      }

      ///<summary>
      /// Cardinality: 0..1, from Model to GISSettings
      /// </summary>
      set
      {
        // A null value always runs the update, even when no settings are currently linked, while
        // assigning the same object the getter already returns does nothing.
        if (value == null || value != GISSettings)
        {
          IImplGISSettings oldValue = GISSettings;
          // The deletion handler is subscribed on the incoming value, which may be null, before
          // the cache is cleared; DispatchGisSettingsDeleted is the handler for this link only.
          SubscribeToObjectDeleted(value, this, DispatchGisSettingsDeleted);
          gisSettingsCache.Uncache();
          // The key column receives the integer read from the target's own root part. It is set to
          // null instead when value is null, reports IsGood false, or has no root part. A non-null
          // value that is not a GISSettingsSeabedImpl throws InvalidCastException on this cast.
          if (value != null && value.IsGood && ((GISSettingsSeabedImpl)value).GetRootPart() != null)
          {
            this.PutColumn(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "858c878d8c998f87a5a88c80", ((GISSettingsSeabedImpl)value).GetRootPart().GetInt("abc7e4cdc9c0a1aafdd88c85c8f1d5"));
          }
          else
          {
            this.PutColumn(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "858c878d8c998f87a5a88c80", null);
          }
          // Update runs for every value that reaches this point, including one whose key was
          // written as null because it was not IsGood.
          gisSettingsCache.Update(value);
        }
      }
    }

    /// <summary>
    /// Gets the interface type implemented by this instance.
    /// </summary>
    public override Type InterfaceType
    {
      get
      {
        // Always reports IImplModel, whatever the runtime type of this instance.
        return typeof(IImplModel);
      }
    }

    [Cached]
    public IImplRiskIndexLimits MAOPLimits
    {
      get
      {
        // Uses thirdRiskIndexLimitsCache with GetInnerRiskIndexLimits, separate from the cache and
        // loader behind TpaCorrosionLimits, so the two links of the same interface type are stored
        // and cached independently.
        return thirdRiskIndexLimitsCache.Get(GetInnerRiskIndexLimits);
      }

      ///<summary>
      /// Cardinality: 0..1, from Model to RiskIndexLimits
      /// </summary>
      set
      {
        // Same sequence as the GISSettings setter, against this link's own key column and
        // DispatchRiskIndexLimits3Deleted. For example, assigning null while a limit is set
        // subscribes with null, clears thirdRiskIndexLimitsCache, writes null to the key column
        // and caches null.
        if (value == null || value != MAOPLimits)
        {
          IImplRiskIndexLimits oldValue = MAOPLimits;
          SubscribeToObjectDeleted(value, this, DispatchRiskIndexLimits3Deleted);
          thirdRiskIndexLimitsCache.Uncache();
          if (value != null && value.IsGood && ((RiskIndexLimitsSeabedImpl)value).GetRootPart() != null)
          {
            this.PutColumn(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "93978f9e908b91", ((RiskIndexLimitsSeabedImpl)value).GetRootPart().GetInt("abc7e4cdc9c0a1aafdd88c85c8f1d5"));
          }
          else
          {
            this.PutColumn(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "93978f9e908b91", null);
          }
          thirdRiskIndexLimitsCache.Update(value);
        }
      }
    }

    [Cached]
    public IDomainObjectCollection<IImplModelProperty> ModelProperties
    {
      get
      {
        // Loaded through modelPropertiesCache with GetInnerModelProperties as the loader.
        return modelPropertiesCache.Get(GetInnerModelProperties);
      }
    }

    /// <summary>
    /// Defines the name of this instance.
    /// </summary>
    public string Name
    {
      get
      {
        return this.GetString((GetRootPart()), "cdcef8cbe0f8cadcc3c0c3d5d6c7e7f6");
      }
      set
      {
        // Passes 255 to PutString, a wider value than the 64 used by enum-backed properties.
        this.PutString(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "cdcef8cbe0f8cadcc3c0c3d5d6c7e7f6", value, false, 255);
      }
    }

    /// <summary>
    /// Keywords defined for Net Bottom
    /// </summary>
    public string NetBottomKeywords
    {
      get
      {
        // The bottom, top and single-branch keyword properties each use their own column and pass
        // 2000 to PutString.
        return this.GetString((GetRootPart()), "dfe2ffe1e0c9e0cad5c0d1d6cfc2fbf9c11e2cd2a71bd0871102f96113ddd45d32");
      }
      set
      {
        this.PutString(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "dfe2ffe1e0c9e0cad5c0d1d6cfc2fbf9c11e2cd2a71bd0871102f96113ddd45d32", value, false, 2000);
      }
    }

    /// <summary>
    /// Maximum number of iterations allowed for convergence
    /// </summary>
    public int NetMaxIterations
    {
      get
      {
        // Stored as a plain int with no range check in this accessor, so zero or negative values
        // are written as given.
        return this.GetInt((GetRootPart()), "c9d4c5c2f5f5eed7c0c3c2d9d4f5d8e9c8f9d2c995d3d9c8c2e0df");
      }
      set
      {
        this.PutInt(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "c9d4c5c2f5f5eed7c0c3c2d9d4f5d8e9c8f9d2c995d3d9c8c2e0df", value, false);
      }
    }

    /// <summary>
    /// NetSolver to use
    /// </summary>
    public NetSolver NetSolver
    {
      get
      {
        // Relies on ConvertToNetSolver and ConvertToString round-tripping every NetSolver value
        // through the same text.
        return ConvertToNetSolver(this.GetString((GetRootPart()), "c8c9d7c0c2c1d7b4c3d6d0d5a1d6d5d7c5c495b1c1c3c0b3e1e7b3e7"));
      }
      set
      {
        this.PutString(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "c8c9d7c0c2c1d7b4c3d6d0d5a1d6d5d7c5c495b1c1c3c0b3e1e7b3e7", ConvertToString(value), false, 64);
      }
    }

    /// <summary>
    /// Maximum variation allowed on each iteration
    /// </summary>
    [UnitMeasurement("Percent")]
    public double NetTolerance
    {
      get
      {
        // The getter and setter must use an identical column key; if one changes without the
        // other, reads come from a different column than writes go to.
        return this.GetDouble((GetRootPart()), "c8dbc7c9c2c1d7e1ced5e2d^ba9a8dee293c");
      }
      set
      {
        this.PutDouble(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "c8dbc7c9c2c1d7e1ced5e2d^ba9a8dee293c", value, false);
      }
    }

    /// <summary>
    /// Keywords defined for Net Top
    /// </summary>
    public string NetTopKeywords
    {
      get
      {
        return this.GetString((GetRootPart()), "dfe2ffe1e0c9e0cad5c0d1d6cfc2f6e4c52b2e8960");
      }
      set
      {
        this.PutString(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "dfe2ffe1e0c9e0cad5c0d1d6cfc2f6e4c52b2e8960", value, false, 2000);
      }
    }

    [Cached]
    public IDomainObjectCollection<IImplNetwork> Networks
    {
      get
      {
        // Loaded through networksCache with GetInnerModelPropNetworks as the loader.
        return networksCache.Get(GetInnerModelPropNetworks);
      }
    }

    [Cached]
    public IDomainObjectCollection<IImplOperation> Operations
    {
      get
      {
        // Seabeds is the loader passed to operationsCache, so this collection holds whatever
        // Seabeds yields.
        return operationsCache.Get(Seabeds);
      }
    }

    [Cached]
    public IImplOptionCollection Options
    {
      get
      {
        return optionCollectionCache.Get(GetOptionCollection);
      }

      ///<summary>
      /// Cardinality: 0..1, from Model to OptionCollection
      /// </summary>
      set
      {
        // Same link-update sequence as the other single-link setters, using
        // DispatchOptionCollectionDeleted, this link's key column, and a cast to
        // OptionCollectionSeabedImpl.
        if (value == null || value != Options)
        {
          IImplOptionCollection oldValue = Options;
          SubscribeToObjectDeleted(value, this, DispatchOptionCollectionDeleted);
          optionCollectionCache.Uncache();
          if (value != null && value.IsGood && ((OptionCollectionSeabedImpl)value).GetRootPart() != null)
          {
            this.PutColumn(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "8681969f8c588fa890", ((OptionCollectionSeabedImpl)value).GetRootPart().GetInt("abc7e4cdc9c0a1aafdd88c85c8f1d5"));
          }
          else
          {
            this.PutColumn(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "8681969f8c588fa890", null);
          }
          optionCollectionCache.Update(value);
        }
      }
    }

    /// <summary>
    /// Gets a data model type that specifies the part of the data model that is dictionary-cached.
    /// </summary>
    public override IDataModelType RootModelType
    {
      get
      {
        // A new StringDataModelType is built on every read, so two reads never return the same
        // instance.
        return new StringDataModelType("5f3b56456f6b695a7c6a616b6e56535c7c6e7d42695f6b");
      }
    }

    /// <summary>
    /// Defines which technique will be used to calculate salinity.
    /// </summary>
    public SalinityModelType SalinityModelType
    {
      get
      {
        // The stored text is mapped back through ConvertToSalinityModelType, which must accept
        // every string ConvertToString produces in the setter.
        return ConvertToSalinityModelType(this.GetString((GetRootPart()), "cfe5eae9eef8c0a9b5a4b9aea8a6aeaba5b4bfbaaceaacb8b9e5a0bfbae5aeb4b9bca1acb1b7aee5aaa0b7b9b4a5"));
      }
      set
      {
        this.PutString(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "cfe5eae9eef8c0a9b5a4b9aea8a6aeaba5b4bfbaaceaacb8b9e5a0bfbae5aeb4b9bca1acb1b7aee5aaa0b7b9b4a5", ConvertToString(value), false, 64);
      }
    }

    [Cached]
    public IDomainObjectCollection<IImplSeawaterGeothermalSurvey> SeawaterGeothermalTable
    {
      get
      {
        // Loaded through seawaterGeothermalSurveysCache with LoadSeawaterGeothermalSurveys as the
        // loader.
        return seawaterGeothermalSurveysCache.Get(LoadSeawaterGeothermalSurveys);
      }
    }

    /// <summary>
    /// Defines the method to be used to define the Sea water geothermal gradients.
    /// </summary>
    public SeaWaterGradient SeaWaterGradientType
    {
      get
      {
        // Stored as text and converted with ConvertToSeaWaterGradient, like the other enum-backed
        // properties.
        return ConvertToSeaWaterGradient(this.GetString((GetRootPart()), "c8c5dbcdcadcc5bac4c5bfcec7cac7d1cec6c4d2d6cccfd0b8f2dbc7bc"));
      }
      set
      {
        this.PutString(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "c8c5dbcdcadcc5bac4c5bfcec7cac7d1cec6c4d2d6cccfd0b8f2dbc7bc", ConvertToString(value), false, 64);
      }
    }

    /// <summary>
    /// Temperature for the surface Seawater
    /// </summary>
    [UnitMeasurement("Temperature")]
    public double SeawaterSurfaceTemperature
    {
      get
      {
        // Tagged with the Temperature unit family; the double is returned as stored.
        return this.GetDouble((GetRootPart()), "c8c5dbcdcadcc5a0ddd5d1c5d6c4c3a4c3d1d3cc");
      }
      set
      {
        this.PutDouble(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "c8c5dbcdcadcc5a0ddd5d1c5d6c4c3a4c3d1d3cc", value, false);
      }
    }

    /// <summary>
    /// Defines if all model components will be shown or only those being used by a simulation.
    /// </summary>
    public bool ShowAllComponents
    {
      get
      {
        // Any nonzero stored integer reads as true, not only 1. For example, a stored 5 reads as
        // true, and writing that true back stores 1.
        int val = this.GetInt((GetRootPart()), "caçdc7c3e9c0d3b5c4c6c9dabdb5c2c4dbb0cbdda6c2cad7");
        bool flag = false;
        if (val != 0)
        {
          flag = true;
        }
        return flag;
      }
      set
      {
        // Only 0 or 1 is ever written to this column.
        int val = 0;
        if (value == true)
        {
          val = 1;
        }
        this.PutInt(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "caçdc7c3e9c0d3b5c4c6c9dabdb5c2c4dbb0cbdda6c2cad7", val, false);
      }
    }

    /// <summary>
    /// Keywords defined for each Single Branch
    /// </summary>
    public string SingleBranchKeywords
    {
      get
      {
        // Passes 2000 to PutString, the same as the net top and bottom keyword properties.
        return this.GetString((GetRootPart()), "d9d4fbd5dafed4c6d9c5c0cfc4c5c5dfc01c8b0863");
      }
      set
      {
        this.PutString(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "d9d4fbd5dafed4c6d9c5c0cfc4c5c5dfc01c8b0863", value, false, 2000);
      }
    }

    /// <summary>
    /// Defines the thermal conductivity of the seabed soil.
    /// </summary>
    [UnitMeasurement("Thermal_Conductivity")]
    public double SoilConductivity
    {
      get
      {
        // Tagged with the Thermal_Conductivity unit family; no conversion happens here.
        return this.GetDouble((GetRootPart()), "c9cfc8dbc6dbc2b8e3e9b9c4c0e1d8bdc0c5d4d0");
      }
      set
      {
        this.PutDouble(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "c9cfc8dbc6dbc2b8e3e9b9c4c0e1d8bdc0c5d4d0", value, false);
      }
    }

    /// <summary>
    /// Defines the soil type of the seabed.
    /// </summary>
    public SoilType SoilType
    {
      get
      {
        // Round-trips through ConvertToSoilType and ConvertToString, so both must cover the same
        // SoilType values.
        return ConvertToSoilType(this.GetString((GetRootPart()), "c9cfc8dbc6dbc2b8e3e9c9c2c3cccaadc7c0caca"));
      }
      set
      {
        this.PutString(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "c9cfc8dbc6dbc2b8e3e9c9c2c3cccaadc7c0caca", ConvertToString(value), false, 64);
      }
    }

    [Cached]
    public IDomainObjectCollection<IImplWellHead> TemplateWells
    {
      get
      {
        // Loaded through wellHeadsCache with LoadWellHeads as the loader.
        return wellHeadsCache.Get(LoadWellHeads);
      }
    }

    /// <summary>
    /// Defines the thermal coefficient correlation.
    /// </summary>
    public ThermalCoefficientsMethod ThermalCoefficientsCorrelation
    {
      get
      {
        // Converted with ConvertToThermalCoefficientsMethod on read and ConvertToString on write.
        return ConvertToThermalCoefficientsMethod(this.GetString((GetRootPart()), "d6d5d3c1f3c0c9c1d3d1c1f0e9c5cbdadac9d2cfe5b9d5cb"));
      }
      set
      {
        this.PutString(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "d6d5d3c1f3c0c9c1d3d1c1f0e9c5cbdadac9d2cfe5b9d5cb", ConvertToString(value), false, 64);
      }
    }

    [Cached]
    public IImplRiskIndexLimits TpaCorrosionLimits
    {
      get
      {
        // Uses fourthRiskIndexLimitsCache with LoadRiskIndexLimits, independent of the cache
        // behind MAOPLimits.
        return fourthRiskIndexLimitsCache.Get(LoadRiskIndexLimits);
      }

      ///<summary>
      /// Cardinality: 0..1, from Model to RiskIndexLimits
      /// </summary>
      set
      {
        // Same sequence as the MAOPLimits setter, but with DispatchRiskIndexLimits4Deleted and its
        // own key column, so changing this link leaves the MAOPLimits column and cache untouched.
        if (value == null || value != TpaCorrosionLimits)
        {
          IImplRiskIndexLimits oldValue = TpaCorrosionLimits;
          SubscribeToObjectDeleted(value, this, DispatchRiskIndexLimits4Deleted);
          fourthRiskIndexLimitsCache.Uncache();
          // The key is taken from the same column of the target's root part that the other
          // single-link setters read; a non-RiskIndexLimitsSeabedImpl value throws on the cast.
          if (value != null && value.IsGood && ((RiskIndexLimitsSeabedImpl)value).GetRootPart() != null)
          {
            this.PutColumn(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "85a49595979f8599", ((RiskIndexLimitsSeabedImpl)value).GetRootPart().GetInt("abc7e4cdc9c0a1aafdd88c85c8f1d5"));
          }
          else
          {
            this.PutColumn(GetRootPart(EntityCreateOption.CreateOption_CreateIfAbsent), "85a49595979f8599", null);
          }
          // The cache is refilled with value after the column write, just as in the other
          // single-link setters.
          fourthRiskIndexLimitsCache.Update(value);
        }
      }
    }
    #endregion
}
