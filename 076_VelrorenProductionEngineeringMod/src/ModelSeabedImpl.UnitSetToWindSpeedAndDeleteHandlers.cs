using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain {
  public partial class ModelSeabedImpl : ModelItemSeabedImpl, IImplModel, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplModel> {

    [CachedAttribute]
    public IImplUnitSet UnitSet {
      get {
        return this.unitSetCache.Get(new Func<IImplUnitSet>(this.LoadUnitSet));
      }
      set {
        if (value == null || (object) value != (object) this.UnitSet) {
          IImplUnitSet unitSet = this.UnitSet;
          this.SubscribeToObjectDeleted((IDomainObjectImpl) value, (INuIdentifiable) this, new ObjectDeletedDispatchedHandler(ModelSeabedImpl.qh68cbhlvuevf2wwmveoxeitxvcx545));
          this.unitSetCache.Uncache();
          if (value != null && value.IsGood && (object) ((UnitSetSeabedImpl) value).GetRootPart(EntityCreateOption.NONE) != null)
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", (object) ((UnitSetSeabedImpl) value).GetRootPart(EntityCreateOption.NONE).GetInt(""));
          else
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", (object) null);
          this.unitSetCache.Update((IImplUnitSet) value);
        }
      }
    }

    public bool UserDefinedBICs {
      get {
        return this.GetInt(this.GetRootPart(EntityCreateOption.NONE), "") != 0;
      }
      set {
        this.PutInt((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", value ? 1 : 0, false);
      }
    }

    [CachedAttribute]
    public IImplUserProfile UserProfileObject {
      get {
        return this.userProfileCache.Get(new Func<IImplUserProfile>(this.LoadUserProfile));
      }
      set {
        if (value == null || (object) value != (object) this.UserProfileObject) {
          IImplUserProfile userProfileObject = this.UserProfileObject;
          this.SubscribeToObjectDeleted((IDomainObjectImpl) value, (INuIdentifiable) this, new ObjectDeletedDispatchedHandler(ModelSeabedImpl.gbfq3wqr2rdn7wnlb1svkjxj_z9dj7_bmw6_z4gz9));
          this.userProfileCache.Uncache();
          if (value != null && value.IsGood && (object) ((UserProfileSeabedImpl) value).GetRootPart(EntityCreateOption.NONE) != null)
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", (object) ((UserProfileSeabedImpl) value).GetRootPart(EntityCreateOption.NONE).GetInt(""));
          else
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", (object) null);
          this.userProfileCache.Update((IImplUserProfile) value);
        }
      }
    }

    public bool UseVPCForGasLift {
      get {
        return this.GetInt(this.GetRootPart(EntityCreateOption.NONE), "ƇơƷƄƂƑƔƽƠƕƳơƞƻƴƦ") != 0;
      }
      set {
        this.PutInt((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "ƇơƷƄƂƑƔƽƠƕƳơƞƻƴƦ", value ? 1 : 0, false);
      }
    }

    public UseWellCurves UseWellCurves {
      get {
        return ModelSeabedImpl.ConvertToUseWellCurves(this.GetString(this.GetRootPart(EntityCreateOption.NONE), ""));
      }
      set {
        this.PutString((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", ModelSeabedImpl.ConvertToString(value), false, 64);
      }
    }

    public ViscosityMethod ViscosityCorrelation {
      get {
        return ModelSeabedImpl.ConvertToViscosityMethod(this.GetString(this.GetRootPart(EntityCreateOption.NONE), ""));
      }
      set {
        this.PutString((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", ModelSeabedImpl.ConvertToString(value), false, 64);
      }
    }

    public VolShiftPropMethod VolumeShiftCorrelation {
      get {
        return ModelSeabedImpl.ConvertToVolShiftPropMethod(this.GetString(this.GetRootPart(EntityCreateOption.NONE), ""));
      }
      set {
        this.PutString((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", ModelSeabedImpl.ConvertToString(value), false, 64);
      }
    }

    [UnitMeasurement("Velocity")]
    public double WindSpeed {
      get {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.NONE), "");
      }
      set {
        this.PutDouble((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", value, false);
      }
    }

    private static void gi9al482_kjtc3ven81ir9_2wbawwa63mflzhd22z(
      object sender,
      ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).HandleFluidBinaryCoefficientsState(e.DeletedObject, (EventArgs) null);
    }

    private static void taz86h4hlo03k15vxso2txtas9dw68znz022w08(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnRiskIndexLimits1StateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void msplxh6om8bm2tkr3_6jz2wdjsmi2nsob4j1xf3tyuz0roeb0g1b(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnDeWaardCorrosionModelStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void bmdoftkzo_rvisoz7xze69wlelviyzuyf7dg2kobzre5dl(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnFlowCorrelationStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void hub3peu3qg5f7idlt_4kow4yco14dxk56je_x_0dxr4o858pan(
      object sender,
      ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnHeatTransferOptionsStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void xdh8xr24nj7eo31czwz1hhw3e425vgbcsae4vu_j(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnMaopModelStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void qfdzrrd1r20kwfyw1ownae3ihk7xz921t9smd81gjbpmsp5q(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnTpaCorrosionModelStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void wxcfmk54x929hwzumwxwdkk9dvk0xzdz8h8ph(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnRiskIndexLimits2StateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void ab9ufuiviejihdlcijcw7lig832oocl5l7yvajw7qzywp(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).HandleFluidComponentsState(e.DeletedObject, (EventArgs) null);
    }

    private static void rc9n1b4feiu1g3mat5fq1a_yofb_vd(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).HandleFluidsState(e.DeletedObject, (EventArgs) null);
    }

    private static void rq6arl6i2f3crbp1ezndpgbevf_te78l_ia7(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnGisBookmarkStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void egqutu7o1qy8m07z5gm__s1e1j2trslo02t52b1kdz(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnGisLayerPropertyStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void hzhxklcwc0265xcuh9ze7a63xs3r4jrg1c7(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnGisSettingsStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void d19wjxcte7boc2r1inx3y3j12xceepks6f(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnRiskIndexLimits3StateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void f8bt1ured0nsg3i4t59y9i3zktiwjzxuvybd4h0(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnModelPropertyStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void fd_q8m1jbdb670qdd22qxuxib_hhyvu0(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnNetworkStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void b_bjfo10n27r5qnyov139db40_uv89sh9b(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnOperationStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void l0ot483pyypv3omxuysfz63v4i7k4sv(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnOptionCollectionStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void xf9q9wovq3dhurojv5jm1946o1vvrp3jxwoykpogpmm5fck(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnSeawaterGeothermalSurveyStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static ISelectQuery bums77qtvkkfpd_a(IModel model, IStructuredQueryFactory queryFactory)
    {
      if (ModelSeabedImpl.jtlwyiywo3ji87gp514 != null && model == ModelSeabedImpl.drm88gsj)
        return ModelSeabedImpl.jtlwyiywo3ji87gp514;
      IEntityDefinition entity = model.GetEntity("");
      ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "");
      IAttributeExpression selectExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[5]{ queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference) });
      ModelSeabedImpl.jtlwyiywo3ji87gp514 = queryFactory.CreateSelectQuery(selectExpression, (ITableReference) tableReference, (IConditional) queryFactory.CreateBinaryPredicate((IOperand) queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference), PredicateOperator.EQUAL_TO, (IOperand) queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "", 0)), (IOrderSpecification[]) null);
      ModelSeabedImpl.drm88gsj = model;
      return ModelSeabedImpl.jtlwyiywo3ji87gp514;
    }

    private static ISelectQuery hfshqw1580nn6fr2(IModel model, IStructuredQueryFactory queryFactory)
    {
      if (ModelSeabedImpl.juv25lcy3klcf_if9rk != null && model == ModelSeabedImpl.drm88gsj)
        return ModelSeabedImpl.juv25lcy3klcf_if9rk;
      IEntityDefinition entity = model.GetEntity("ǈǟǖǁǬǨǽǝǻǨǧǺǯǬǻǆǹǽǠǦǧǺ");
      ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "");
      IAttributeExpression selectExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[1] { queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference) });
      ModelSeabedImpl.juv25lcy3klcf_if9rk = queryFactory.CreateSelectQuery(selectExpression, (ITableReference) tableReference, (IConditional) queryFactory.CreateBinaryPredicate((IOperand) queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference), PredicateOperator.EQUAL_TO, (IOperand) queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "", 0)), (IOrderSpecification[]) null);
      ModelSeabedImpl.drm88gsj = model;
      return ModelSeabedImpl.juv25lcy3klcf_if9rk;
    }

    private static ISelectQuery naao5gang998q0hq(IModel model, IStructuredQueryFactory queryFactory)
    {
      if (ModelSeabedImpl.ps5nv73lutdv3xwyn5z != null && model == ModelSeabedImpl.drm88gsj)
        return ModelSeabedImpl.ps5nv73lutdv3xwyn5z;
      IEntityDefinition entity = model.GetEntity("");
      ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "");
      IAttributeExpression selectExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[1] { queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference) });
      ModelSeabedImpl.ps5nv73lutdv3xwyn5z = queryFactory.CreateSelectQuery(selectExpression, (ITableReference) tableReference, (IConditional) queryFactory.CreateBinaryPredicate((IOperand) queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference), PredicateOperator.EQUAL_TO, (IOperand) queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "", 0)), (IOrderSpecification[]) null);
      ModelSeabedImpl.drm88gsj = model;
      return ModelSeabedImpl.ps5nv73lutdv3xwyn5z;
    }
  }
}
