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
      public CritPropMethod CriticalPropCorrelation
      {
         get
         {
            return ConvertToCritPropMethod(GetString(GetRootPart(EntityCreateOption.Required), ""));
         }

         set
         {
            PutString(GetRootPart(EntityCreateOption.Create), "", ConvertToString(value), false, 64);
         }
      }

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

      [CachedAttribute]
      public IImplDeWaardCorrosionModel DefaultDeWaardCorrosionModel
      {
         get
         {
            return vhxehipa_nimqfja0l0zyh0g1ed_kb.Get(LoadDefaultDeWaardCorrosionModel);
         }

         set
         {
            if ((object)value == null || value != DefaultDeWaardCorrosionModel)
            {
               var previous = DefaultDeWaardCorrosionModel;
               SubscribeToObjectDeleted(value, this, OnDefaultDeWaardCorrosionModelDeleted);
               this.vhxehipa_nimqfja0l0zyh0g1ed_kb.Uncache();
               if ((object)value != null && value.IsGood && ((DeWaardCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Required) != null)
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", ((DeWaardCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Required).GetInt(""));
               }
               else
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", null);
               }

               this.vhxehipa_nimqfja0l0zyh0g1ed_kb.Update(value);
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

      [CachedAttribute]
      public IImplFlowCorrelation DefaultFlowCorrelation
      {
         get
         {
            return lddf1mf4qtwep03ubulude9b.Get(LoadDefaultFlowCorrelation);
         }

         set
         {
            if ((object)value == null || value != DefaultFlowCorrelation)
            {
               var previous = DefaultFlowCorrelation;
               SubscribeToObjectDeleted(value, this, OnDefaultFlowCorrelationDeleted);
               this.lddf1mf4qtwep03ubulude9b.Uncache();
               if ((object)value != null && value.IsGood && ((FlowCorrelationSeabedImpl)value).GetRootPart(EntityCreateOption.Required) != null)
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", ((FlowCorrelationSeabedImpl)value).GetRootPart(EntityCreateOption.Required).GetInt(""));
               }
               else
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", null);
               }

               this.lddf1mf4qtwep03ubulude9b.Update(value);
            }
         }
      }

      [CachedAttribute]
      public IImplHeatTransferOptions DefaultHeatTransferOptions
      {
         get
         {
            return r8fs58_d9buj63cnmozp6sqjp74b.Get(LoadDefaultHeatTransferOptions);
         }

         set
         {
            if ((object)value == null || value != DefaultHeatTransferOptions)
            {
               var previous = DefaultHeatTransferOptions;
               SubscribeToObjectDeleted(value, this, OnDefaultHeatTransferOptionsDeleted);
               this.r8fs58_d9buj63cnmozp6sqjp74b.Uncache();
               if ((object)value != null && value.IsGood && ((HeatTransferOptionsSeabedImpl)value).GetRootPart(EntityCreateOption.Required) != null)
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", ((HeatTransferOptionsSeabedImpl)value).GetRootPart(EntityCreateOption.Required).GetInt(""));
               }
               else
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", null);
               }

               this.r8fs58_d9buj63cnmozp6sqjp74b.Update(value);
            }
         }
      }

      [CachedAttribute]
      public IImplMAOPModel DefaultMAOPModel
      {
         get
         {
            return se1gq1b0x7j_taxsds.Get(LoadDefaultMAOPModel);
         }

         set
         {
            if ((object)value == null || value != DefaultMAOPModel)
            {
               var previous = DefaultMAOPModel;
               SubscribeToObjectDeleted(value, this, OnDefaultMAOPModelDeleted);
               this.se1gq1b0x7j_taxsds.Uncache();
               if ((object)value != null && value.IsGood && ((MAOPModelSeabedImpl)value).GetRootPart(EntityCreateOption.Required) != null)
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", ((MAOPModelSeabedImpl)value).GetRootPart(EntityCreateOption.Required).GetInt(""));
               }
               else
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", null);
               }

               this.se1gq1b0x7j_taxsds.Update(value);
            }
         }
      }

      [CachedAttribute]
      public IImplTpaCorrosionModel DefaultTpaCorrosionModel
      {
         get
         {
            return xmc4ier_8_1curqw_bmx3ylyso.Get(LoadDefaultTpaCorrosionModel);
         }

         set
         {
            if ((object)value == null || value != DefaultTpaCorrosionModel)
            {
               var previous = DefaultTpaCorrosionModel;
               SubscribeToObjectDeleted(value, this, OnDefaultTpaCorrosionModelDeleted);
               this.xmc4ier_8_1curqw_bmx3ylyso.Uncache();
               if ((object)value != null && value.IsGood && ((TpaCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Required) != null)
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", ((TpaCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Required).GetInt(""));
               }
               else
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", null);
               }

               this.xmc4ier_8_1curqw_bmx3ylyso.Update(value);
            }
         }
      }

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
            int num = 0;
            if (value)
            {
               num = 1;
            }

            PutInt(GetRootPart(EntityCreateOption.Create), "", num, false);
         }
      }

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

      [CachedAttribute]
      public IImplRiskIndexLimits ErosionLimits
      {
         get
         {
            return ajrzj7jj3_8qxxo.Get(LoadErosionLimits);
         }

         set
         {
            if ((object)value == null || value != ErosionLimits)
            {
               var previous = ErosionLimits;
               SubscribeToObjectDeleted(value, this, OnErosionLimitsDeleted);
               this.ajrzj7jj3_8qxxo.Uncache();
               if ((object)value != null && value.IsGood && ((RiskIndexLimitsSeabedImpl)value).GetRootPart(EntityCreateOption.Required) != null)
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", ((RiskIndexLimitsSeabedImpl)value).GetRootPart(EntityCreateOption.Required).GetInt(""));
               }
               else
               {
                  PutColumn(GetRootPart(EntityCreateOption.Create), "", null);
               }

               this.ajrzj7jj3_8qxxo.Update(value);
            }
         }
      }

      [CachedAttribute]
      public IDomainObjectCollection<IImplFluidComponent> FluidComponentLibrary
      {
         get
         {
            return y3ny67i143c5g94y8npei0e.Get(LoadFluidComponentLibrary);
         }
      }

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

      [CachedAttribute]
      public IDomainObjectCollection<IImplFluid> Fluids
      {
         get
         {
            return g4qbm83p.Get(LoadFluids);
         }
      }
   }
}
