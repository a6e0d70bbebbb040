/*
 * Exposes the model's fluid, erosion, corrosion and flow-default settings as properties that read
 * and write fields on the entity's root part. Enumerated choices are stored as text and turned
 * back into values by the ConvertTo helpers, numbers are stored as doubles, and the
 * change-tracking flag is stored as an int. References to other domain objects are stored as the
 * referenced object's integer value and served through per-property caches that load on first
 * read. Getters ask for the root part with EntityCreateOption.Required, while setters use Create,
 * so a write can bring the root part into existence where a read cannot.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
   public partial class ModelSeabedImpl : ModelItemSeabedImpl, IImplModel, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplModel>
   {
      /// <summary>
      /// The getter and setter must agree on the text form: ConvertToString writes the enum as text
      /// and ConvertToCritPropMethod parses it back, so changing either side alone breaks the round
      /// trip for values already stored.
      /// </summary>
      public CritPropMethod CriticalPropCorrelation
      {
         get
         {
            return ConvertToCritPropMethod(GetString(GetRootPart(EntityCreateOption.Required), ""));
         }

         set
         {
            // Create rather than Required is passed so that setting a value on an entity whose
            // root part does not yet exist creates it instead of failing.
            PutString(GetRootPart(EntityCreateOption.Create), "", ConvertToString(value), false, 64);
         }
      }

      /// <summary>
      /// Same text round trip as the critical-property method, through ConvertToCompositionPPMethod
      /// on read and ConvertToString on write.
      /// </summary>
      public CompositionPPMethod DefaultCompositionPPMethod
      {
         get
         {
            return ConvertToCompositionPPMethod(GetString(GetRootPart(EntityCreateOption.Required), ""));
         }

         set
         {
            PutString(GetRootPart(EntityCreateOption.Create), "", ConvertToString(value), false, 64);
         }
      }

      /// <summary>
      /// Stored and parsed as text like the other enum settings, here through
      /// ConvertToCompositionSingleComponent.
      /// </summary>
      public CompositionSingleComponent DefaultCompositionSingle
      {
         get
         {
            return ConvertToCompositionSingleComponent(GetString(GetRootPart(EntityCreateOption.Required), ""));
         }

         set
         {
            PutString(GetRootPart(EntityCreateOption.Create), "", ConvertToString(value), false, 64);
         }
      }

      /// <summary>
      /// Stored as text and parsed through ConvertToCompositionTHMethod on read.
      /// </summary>
      public CompositionTHMethod DefaultCompositionTHMethod
      {
         get
         {
            return ConvertToCompositionTHMethod(GetString(GetRootPart(EntityCreateOption.Required), ""));
         }

         set
         {
            PutString(GetRootPart(EntityCreateOption.Create), "", ConvertToString(value), false, 64);
         }
      }

      /// <summary>
      /// Reads come from deWaardCorrosionModelCache, which calls LoadDeWaardCorrosionModel only
      /// when nothing is cached, so repeated reads reuse one object until the setter uncaches it.
      /// </summary>
      [CachedAttribute]
      public IImplDeWaardCorrosionModel DefaultDeWaardCorrosionModel
      {
         get
         {
            return deWaardCorrosionModelCache.Get(LoadDeWaardCorrosionModel);
         }

         set
         {
            // A null value always passes this test, so clearing the reference always rewrites the
            // column. A non-null value passes only when it differs from the current one, and
            // reading the current one here can itself trigger a cache load.
            if ((object)value == null || value != DefaultDeWaardCorrosionModel)
            {
               var previous = DefaultDeWaardCorrosionModel;
               // The deletion subscription is made before the column is written, so
               // DispatchDeWaardCorrosionModelDeleted is attached to whatever object ends up
               // referenced.
               SubscribeToObjectDeleted(value, this, DispatchDeWaardCorrosionModelDeleted);
               // Uncaching before the write keeps a getter called during the write from returning
               // the old object.
               this.deWaardCorrosionModelCache.Uncache();
               // Only an object that reports IsGood and has a root part gets its integer written.
               // Anything else, such as a null value, is stored as a null column. The cast means a
               // value of any other implementing type throws InvalidCastException here.
               if ((object)value != null && value.IsGood && ((DeWaardCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Required) != null)
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", ((DeWaardCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Required).GetInt(""));
               }
               else
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", null);
               }

               // The cache is refilled with the value passed in, even when the column was written
               // as null because the object was not good.
               this.deWaardCorrosionModelCache.Update(value);
            }
         }
      }

      [UnitMeasurementAttribute("Erosional_Velocity_K")]
      public double DefaultErosionalVelocityConstant
      {
         get
         {
            return GetDouble(GetRootPart(EntityCreateOption.Required), "");
         }

         set
         {
            PutDouble(GetRootPart(EntityCreateOption.Create), "", value, false);
         }
      }

      /// <summary>
      /// Stored as text and parsed with ConvertToErosionModel; same round-trip rule as the other
      /// enum settings.
      /// </summary>
      public ErosionModel DefaultErosionModel
      {
         get
         {
            return ConvertToErosionModel(GetString(GetRootPart(EntityCreateOption.Required), ""));
         }

         set
         {
            PutString(GetRootPart(EntityCreateOption.Create), "", ConvertToString(value), false, 64);
         }
      }

      /// <summary>
      /// Follows the same load, compare, subscribe, uncache, write and recache sequence as the
      /// corrosion model reference, using flowCorrelationCache and LoadFlowCorrelation.
      /// </summary>
      [CachedAttribute]
      public IImplFlowCorrelation DefaultFlowCorrelation
      {
         get
         {
            return flowCorrelationCache.Get(LoadFlowCorrelation);
         }

         set
         {
            if ((object)value == null || value != DefaultFlowCorrelation)
            {
               var previous = DefaultFlowCorrelation;
               SubscribeToObjectDeleted(value, this, DispatchFlowCorrelationDeleted);
               this.flowCorrelationCache.Uncache();
               // The cast requires the value to be a FlowCorrelationSeabedImpl; values that are
               // not good or have no root part clear the column instead.
               if ((object)value != null && value.IsGood && ((FlowCorrelationSeabedImpl)value).GetRootPart(EntityCreateOption.Required) != null)
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", ((FlowCorrelationSeabedImpl)value).GetRootPart(EntityCreateOption.Required).GetInt(""));
               }
               else
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", null);
               }

               this.flowCorrelationCache.Update(value);
            }
         }
      }

      /// <summary>
      /// The loader here is IImplModel_HeatTransferOptions rather than a Load method, but the
      /// setter keeps the same order of steps as the other reference properties.
      /// </summary>
      [CachedAttribute]
      public IImplHeatTransferOptions DefaultHeatTransferOptions
      {
         get
         {
            return heatTransferOptionsCache.Get(IImplModel_HeatTransferOptions);
         }

         set
         {
            if ((object)value == null || value != DefaultHeatTransferOptions)
            {
               var previous = DefaultHeatTransferOptions;
               SubscribeToObjectDeleted(value, this, DispatchHeatTransferOptionsDeleted);
               this.heatTransferOptionsCache.Uncache();
               if ((object)value != null && value.IsGood && ((HeatTransferOptionsSeabedImpl)value).GetRootPart(EntityCreateOption.Required) != null)
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", ((HeatTransferOptionsSeabedImpl)value).GetRootPart(EntityCreateOption.Required).GetInt(""));
               }
               else
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", null);
               }

               this.heatTransferOptionsCache.Update(value);
            }
         }
      }

      /// <summary>
      /// Cached through maopModelCache with IImplModel_MAOP as the loader on a cache miss.
      /// </summary>
      [CachedAttribute]
      public IImplMAOPModel DefaultMAOPModel
      {
         get
         {
            return maopModelCache.Get(IImplModel_MAOP);
         }

         set
         {
            if ((object)value == null || value != DefaultMAOPModel)
            {
               var previous = DefaultMAOPModel;
               SubscribeToObjectDeleted(value, this, DispatchMaopModelDeleted);
               this.maopModelCache.Uncache();
               if ((object)value != null && value.IsGood && ((MAOPModelSeabedImpl)value).GetRootPart(EntityCreateOption.Required) != null)
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", ((MAOPModelSeabedImpl)value).GetRootPart(EntityCreateOption.Required).GetInt(""));
               }
               else
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", null);
               }

               this.maopModelCache.Update(value);
            }
         }
      }

      /// <summary>
      /// Cached through tpaCorrosionModelCache. The setter casts to TpaCorrosionModelSeabedImpl
      /// before reading the referenced integer.
      /// </summary>
      [CachedAttribute]
      public IImplTpaCorrosionModel DefaultTpaCorrosionModel
      {
         get
         {
            return tpaCorrosionModelCache.Get(IImplModel_TpaCorrosion);
         }

         set
         {
            if ((object)value == null || value != DefaultTpaCorrosionModel)
            {
               var previous = DefaultTpaCorrosionModel;
               SubscribeToObjectDeleted(value, this, DispatchTpaCorrosionModelDeleted);
               this.tpaCorrosionModelCache.Uncache();
               if ((object)value != null && value.IsGood && ((TpaCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Required) != null)
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", ((TpaCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Required).GetInt(""));
               }
               else
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", null);
               }

               this.tpaCorrosionModelCache.Update(value);
            }
         }
      }

      /// <summary>
      /// Stored as an int rather than as text. Any nonzero stored number reads as true, so a stored
      /// 2 reads back as true and is rewritten as 1 on the next set.
      /// </summary>
      public bool DisableWellChangeTracking
      {
         get
         {
            int num = GetInt(GetRootPart(EntityCreateOption.Required), "");

            bool result = false;
            if (num != 0)
            {
               result = true;
            }

            return result;
         }

         set
         {
            // Writes are normalised to exactly 0 or 1.
            int num = 0;
            if (value)
            {
               num = 1;
            }

            PutInt(GetRootPart(EntityCreateOption.Create), "", num, false);
         }
      }

      /// <summary>
      /// The equation-of-state choice is stored as text and parsed back with ConvertToEoS.
      /// </summary>
      public EoS EoS
      {
         get
         {
            return ConvertToEoS(GetString(GetRootPart(EntityCreateOption.Required), ""));
         }

         set
         {
            PutString(GetRootPart(EntityCreateOption.Create), "", ConvertToString(value), false, 64);
         }
      }

      /// <summary>
      /// The attribute tags the unit; the getter and setter themselves store the raw double
      /// unchanged.
      /// </summary>
      [UnitMeasurementAttribute("Dimensionless")]
      public double ErosionEfficiency
      {
         get
         {
            return GetDouble(GetRootPart(EntityCreateOption.Required), "");
         }

         set
         {
            PutDouble(GetRootPart(EntityCreateOption.Create), "", value, false);
         }
      }

      [UnitMeasurementAttribute("Dimensionless")]
      public double ErosionGeometryConstant
      {
         get
         {
            return GetDouble(GetRootPart(EntityCreateOption.Required), "");
         }

         set
         {
            PutDouble(GetRootPart(EntityCreateOption.Create), "", value, false);
         }
      }

      /// <summary>
      /// Uses secondRiskIndexLimitsCache and DispatchRiskIndexLimits2Deleted, whose names differ
      /// from the property name. A change here must keep these two paired with each other and with
      /// LoadErosionLimits.
      /// </summary>
      [CachedAttribute]
      public IImplRiskIndexLimits ErosionLimits
      {
         get
         {
            return secondRiskIndexLimitsCache.Get(LoadErosionLimits);
         }

         set
         {
            if ((object)value == null || value != ErosionLimits)
            {
               var previous = ErosionLimits;
               SubscribeToObjectDeleted(value, this, DispatchRiskIndexLimits2Deleted);
               this.secondRiskIndexLimitsCache.Uncache();
               // The cast requires a RiskIndexLimitsSeabedImpl. A value that is not good or lacks
               // a root part stores a null column but is still placed in the cache below.
               if ((object)value != null && value.IsGood && ((RiskIndexLimitsSeabedImpl)value).GetRootPart(EntityCreateOption.Required) != null)
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", ((RiskIndexLimitsSeabedImpl)value).GetRootPart(EntityCreateOption.Required).GetInt(""));
               }
               else
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", null);
               }

               this.secondRiskIndexLimitsCache.Update(value);
            }
         }
      }

      /// <summary>
      /// Read-only: there is no setter, so callers change the library through the returned
      /// collection. The collection is loaded once through IImplModel_FluidComponents and then
      /// reused from fluidComponentsCache.
      /// </summary>
      [CachedAttribute]
      public IDomainObjectCollection<IImplFluidComponent> FluidComponentLibrary
      {
         get
         {
            return fluidComponentsCache.Get(IImplModel_FluidComponents);
         }
      }

      /// <summary>
      /// The fluid package type is stored as text and parsed with ConvertToFluidPackageType.
      /// </summary>
      public FluidPackageType FluidPackage
      {
         get
         {
            return ConvertToFluidPackageType(GetString(GetRootPart(EntityCreateOption.Required), ""));
         }

         set
         {
            PutString(GetRootPart(EntityCreateOption.Create), "", ConvertToString(value), false, 64);
         }
      }

      /// <summary>
      /// Read-only like the component library; fluidsCache calls IImplModel_Fluids only when
      /// nothing is cached.
      /// </summary>
      [CachedAttribute]
      public IDomainObjectCollection<IImplFluid> Fluids
      {
         get
         {
            return fluidsCache.Get(IImplModel_Fluids);
         }
      }
   }
}
