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
[CachedAttribute]
    public IImplModel Model
    {
      get
      {
        return fo6t_hr.Get(nb8tdvyj);
      }

      set
      {
        if (value == null || (object)value != (object)Model)
        {
          IImplModel previousModel = Model;
          SubscribeToObjectDeleted(value, this, i5qvuau7f3_cty6q8jy44kgq9jcc5);
          fo6t_hr.Uncache();

          if (value != null && value.IsGood && ((ModelSeabedImpl)value).GetRootPart(EntityCreateOption.Create) != null)
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 31204), ((ModelSeabedImpl)value).GetRootPart(EntityCreateOption.Create).GetInt(dh17u8.mf5ztghr("", 1541)));
          }
          else
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 31204), null);
          }

          if ((object)previousModel != null)
          {
            ((ModelSeabedImpl)previousModel).ia98to8b_rfohchjpnve(false);
            ((AbstractDOGObject)previousModel).RaiseCollectionChanged(dh17u8.mf5ztghr(string.Empty, 21115));
          }

          if ((object)((ModelSeabedImpl)value) != null)
          {
            ((ModelSeabedImpl)value).ia98to8b_rfohchjpnve(false);
            ((AbstractDOGObject)value).RaiseCollectionChanged(dh17u8.mf5ztghr(string.Empty, 21115));
          }

          fo6t_hr.Update(value);
        }
      }
    }
[CachedAttribute]
    public IImplFlowCorrelation OverrideCorrelation
    {
      get
      {
        return bn_ri5jvgkwuzqv0c2_19.Get(k4cra1qmwqimmbptz7uf_d);
      }

      set
      {
        if (value == null || (object)value != (object)OverrideCorrelation)
        {
          IImplFlowCorrelation previousCorrelation = OverrideCorrelation;
          SubscribeToObjectDeleted(value, this, ksawirdumkckn3xss5o9aa9_0dck0dyns1i67q_l8l9);
          bn_ri5jvgkwuzqv0c2_19.Uncache();

          if (value != null && value.IsGood && ((FlowCorrelationSeabedImpl)value).GetRootPart(EntityCreateOption.Create) != null)
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 26327), ((FlowCorrelationSeabedImpl)value).GetRootPart(EntityCreateOption.Create).GetInt(dh17u8.mf5ztghr("", 1541)));
          }
          else
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 26327), null);
          }

          bn_ri5jvgkwuzqv0c2_19.Update(value);
        }
      }
    }
[CachedAttribute]
    public IImplDeWaardCorrosionModel OverrideDeWaardCorrosionModel
    {
      get
      {
        return lfsqlecpcir_4p84xmr0z63aq_7ceda.Get(udnm6son5xexj3s9tkntfke2kobyeb1y);
      }

      set
      {
        if (value == null || (object)value != (object)OverrideDeWaardCorrosionModel)
        {
          IImplDeWaardCorrosionModel previousDeWaardModel = OverrideDeWaardCorrosionModel;
          SubscribeToObjectDeleted(value, this, bmsen503llm2p2pzlc9ea2iu7ee9r523kfh_71ikpbap9_j0wtia6);
          lfsqlecpcir_4p84xmr0z63aq_7ceda.Uncache();

          if (value != null && value.IsGood && ((DeWaardCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Create) != null)
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 27282), ((DeWaardCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Create).GetInt(dh17u8.mf5ztghr("", 1541)));
          }
          else
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 27282), null);
          }

          lfsqlecpcir_4p84xmr0z63aq_7ceda.Update(value);
        }
      }
    }
[CachedAttribute]
    public IImplTpaCorrosionModel OverrideTpaCorrosionModel
    {
      get
      {
        return dc9fc6yhbjhjcnj5a0c39zw9xpo.Get(p2mbxpqeeb7vsm1jxakp5bk4mfz_);
      }

      set
      {
        if (value == null || (object)value != (object)OverrideTpaCorrosionModel)
        {
          IImplTpaCorrosionModel previousTpaModel = OverrideTpaCorrosionModel;
          SubscribeToObjectDeleted(value, this, h8goijy64ocdokrjnip8779s9zkux55wudsf4z7y44b5u4rs3);
          dc9fc6yhbjhjcnj5a0c39zw9xpo.Uncache();

          if (value != null && value.IsGood && ((TpaCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Create) != null)
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 44189), ((TpaCorrosionModelSeabedImpl)value).GetRootPart(EntityCreateOption.Create).GetInt(dh17u8.mf5ztghr("", 1541)));
          }
          else
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 44189), null);
          }

          dc9fc6yhbjhjcnj5a0c39zw9xpo.Update(value);
        }
      }
    }
[CachedAttribute]
    public IImplHeatTransferOptions OverrideTransferOptions
    {
      get
      {
        return ywcvapxuj_ght976s8bw1krqj.Get(qdbp9t8h9ip99621q84506p4nm);
      }

      set
      {
        if (value == null || (object)value != (object)OverrideTransferOptions)
        {
          IImplHeatTransferOptions previousTransferOptions = OverrideTransferOptions;
          SubscribeToObjectDeleted(value, this, j56fb70p75kbar8rsi47pydn89d0l7cl2re6ceg3j23a6kl);
          ywcvapxuj_ght976s8bw1krqj.Uncache();

          if (value != null && value.IsGood && ((HeatTransferOptionsSeabedImpl)value).GetRootPart(EntityCreateOption.Create) != null)
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 25478), ((HeatTransferOptionsSeabedImpl)value).GetRootPart(EntityCreateOption.Create).GetInt(dh17u8.mf5ztghr("", 1541)));
          }
          else
          {
            PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.Update), dh17u8.mf5ztghr(string.Empty, 25478), null);
          }

          ywcvapxuj_ght976s8bw1krqj.Update(value);
        }
      }
    }
  
public bool IsMultiPointing
    {
    get {int storedValue=GetInt(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",31248));
    bool result=false;if(storedValue!=0){result=true;}return result;}
    set {int storedValue=0;if(value){storedValue=1;}PutInt(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",31248),storedValue);}
    }

public bool IsTemplate
    {
    get {int storedValue=GetInt(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",3012));
    bool result=false;if(storedValue!=0){result=true;}return result;}
    set {int storedValue=0;if(value){storedValue=1;}PutInt(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",3012),storedValue);}
    }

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

[UnitMeasurementAttribute("Differential_Pressure")]
    public double MinValveInjectionDP
    {
    get {return GetDouble(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",58163));}
    set {PutDouble(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",58163),value);}
    }

public NitrogenTemperatureCorrectionType NitrogenCorrectionType
    {
    get {return ConvertToNitrogenTemperatureCorrectionType(GetString(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",10647)));}
    set {PutString(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",10647),ConvertToString(value));}
    }

public bool OverrideCorrosion
    {
    get {int storedValue=GetInt(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",44803));
    bool result=false;if(storedValue!=0){result=true;}return result;}
    set {int storedValue=0;if(value){storedValue=1;}PutInt(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",44803),storedValue);}
    }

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

[UnitMeasurementAttribute("Length")]
    public double TempCorrectionStartingDepth
    {
    get {return GetDouble(GetRootPart(EntityCreateOption.Create),dh17u8.mf5ztghr("",39288));}
    set {PutDouble(GetRootPart(EntityCreateOption.Update),dh17u8.mf5ztghr("",39288),value);}
    }

public override IDataModelType RootModelType
    {
    get {return new StringDataModelType(dh17u8.mf5ztghr("",48704));}
    }
  }
}
