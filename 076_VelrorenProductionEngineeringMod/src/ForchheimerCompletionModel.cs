namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    [System.Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class ForchheimerCompletionModel : CompletionModel, IForchheimerCompletionModel
    {
        public override Boolean IsGasCompletion => true;
        public override String GetMainCode() => "Results.CompletionModel.GbGaJones";
        public override bool CanUseTestDataForIPRCalculation
      {
         get
         {
            return true;
         }
      }
      protected override void Calculate()
      {
         if (!IsGasCompletion) return;

         var pressure = GetFormationPressure();
         var list = FluidLink.TestData.Where(x => x.IsDefined(IsGasCompletion, FluidLink, pressure,true)).ToList();

         if (list.Count == 1)
         {
           OnlyOnePoint(pressure, list[0]);
         }
         else if (list.Count > 1)
         {
            //  Jones:  (Pres² - Pwf²)/qg = Aqg + B                    ( for q go to 0, B = Pres² - Pwf² )
            //	Where: B = Gb  ( B equals the component value determined by the Gb value) 
            //	       A = Ga  ( compnent determined by the slope )

            CoefficientF = Double.NaN;
            CoefficientA = Double.NaN;

            // (Pres² - Pwf²)/qg = Aqg + B

            // (Pres² - Pwf²)/qg =  B   +   Aqg
            //        y          =  b   +  ax
            var xyPoints = TransformTestDataToXYPoints(list, pressure);

            double a, b;
            if (CompletionModel.FitStraightLine(xyPoints, out a, out b))
            {
               if (a < 0.0)
               {
                  var sum = xyPoints.Sum(item => (item.Item2));
                  a = 0.0;
                  b = sum / xyPoints.Length;
               }
               if (a >= 0)
               {
                  CoefficientF = a;
                  CoefficientA = b;
               }
            }
         }
      }
      protected override Tuple<Double, Double> TransformTestPointToXYPoint(CompletionTestPoint testPoint, Double formationPressure, int counter)
      {
         var q = testPoint.GasFlowRate;
         var pwf = testPoint.BottomHoleFlowingPressure;
         var pres = testPoint.GetEffectiveReservoirPressure(FluidLink, formationPressure);

            // ignore the first test point when Pres² - Pwf² <= 0 and the gas flow rate is zero
         if (pwf >= pres && counter == 0 && DataHelper.IsNaNOrAlmostZero(q))
            return null;

         return new Tuple<Double, Double>(q, (Math.Pow(pres, 2) - Math.Pow(pwf, 2)) / q);
      }

      public override System.ValueTuple<String, bool> GetPropertyKeyFromSubCode(String subCode)
      {
         switch (subCode)
         {
            case "ga":
               return new ValueTuple<string, bool>(nameof(CoefficientF), false);
            case "gb":
               return new ValueTuple<string, bool>(nameof(CoefficientA), false);
            default:
               return new ValueTuple<string, bool>(String.Empty, false);
         }
      }
      public override String GetPropertyName(String subCode)
      {
         switch (subCode)
         {
            case "ga":
               return "CoefficientF";
            case "gb":
               return "CoefficientA";
            default:
               return default;
         }
      }

      #region Method OnlyOnePoint

      private void OnlyOnePoint(Double formationPressure, CompletionTestPoint completionTestPoint)
      {
         if (Double.IsNaN(this.CoefficientF) && Double.IsNaN(this.CoefficientA))
            return;

         //	When Gb is missing, its value is calculated using the following formula:
         //	Gb = [Pres² - Pwf²] / [Qg² - (Ga*Qg)] 
         //	where 
         //	Ga is Coefficent_Forchheimer   10 (same as for Backpressure curve equation model, it is part of the CPR results for model DRS_BLACK_OIL). 
         //	Pres is Reservoir_Pressure entered in the Well form (in the fluid tab)  
         //	Pwf is the Bottom_Hole_Flowing_Pressure of the well test 
         //	Qg is the Gas_Flow_Rate of the well test

         //	When Ga is missing, its value is calculated using the following formula:
         //	Ga = [[Pres² - Pwf²] / Qg - Gb] / Qg 
         //	where 
         //	Gb is Coefficient_B_Jones  10 (this is gas coefficient in CPR results for model DRS_BLACK_OIL). 
         //	Pres is Reservoir_Pressure entered in the Well form (in the fluid tab)  
         //	Pwf is the Bottom_Hole_Flowing_Pressure of the well test 
         //	Qg is the Gas_Flow_Rate of the well test

         var q = completionTestPoint.GasFlowRate;
         var pwf = completionTestPoint.BottomHoleFlowingPressure;
         var pres = completionTestPoint.GetEffectiveReservoirPressure(FluidLink, formationPressure);

         if (Double.IsNaN(this.CoefficientF))
         {
            this.CoefficientF = ((Math.Pow(pres, 2) - Math.Pow(pwf, 2)) / q - this.CoefficientA) / q;
         }
         else if (Double.IsNaN(this.CoefficientA))
         {
            this.CoefficientA = (Math.Pow(pres, 2) - Math.Pow(pwf, 2)) / (Math.Pow(q, 2) - this.CoefficientF * q);
         }
      }

      #endregion

      #region ForImpl members

      internal ForchheimerCompletionModel(Infrastructure.Hosting.IFacadeAccessor accessor, Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }
      internal ForchheimerCompletionModel(Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }
      IImplForchheimerCompletionModel _myimpl => (IImplForchheimerCompletionModel )Implementation;
      public static Type InterfaceType => typeof(IImplForchheimerCompletionModel);

        #endregion

        #region ForEdmPropertyBased members

        [Infrastructure.Hosting.UnitMeasurementAttribute("Jones_Gas_Coeff_B")]
        [Description("Coefficient A")]
        [Sensitivity("gb", "JONES"), SensitivityResourceKey("SV_Coefficient_A")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double CoefficientA
        {
            get
            {
                return _myimpl.CoefficientA;
            }
            set
            {
                Util.WriteAccess(this);
                _myimpl.CoefficientA = value;
            }
        }

        [Infrastructure.Hosting.UnitMeasurementAttribute("Jones_Gas_Coeff_A")]
        [Description("Coefficient F")]
        [Sensitivity("ga", "JONES"), SensitivityResourceKey("SV_Coefficient_F")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double CoefficientF
        {
            get
            {
                return _myimpl.CoefficientF;
            }
            set
            {
                Util.WriteAccess(this);
                _myimpl.CoefficientF = value;
            }
        }

        #endregion

        #region ForFacade members

        public virtual ForchheimerCompletionModel NullObject => FacadeAccessor.Host.Admin.ToFacade<ForchheimerCompletionModel>(null);
      protected override void GetAttributeValue(IDictionary<String, OdtDictionaryBase.Getter> dict)
      {
         dict.Add("CoefficientA", delegate (Object me) { return (me as ForchheimerCompletionModel).CoefficientA; });
         dict.Add("CoefficientF", delegate (Object me) { return (me as ForchheimerCompletionModel).CoefficientF; });
         if (!dict.ContainsKey("DurableId")) { dict.Add("DurableId", delegate (Object me) { return (me as ForchheimerCompletionModel).DurableId; }); }
         base.GetAttributeValue(dict);
      }
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        protected override void SetAttributeValue(IDictionary<String, OdtDictionaryBase.Setter> dict)
        {
            dict["CoefficientA"] = delegate (Object me, Object value) { (me as ForchheimerCompletionModel).CoefficientA = (Double)value; };
            dict["CoefficientF"] = delegate (Object me, Object value) { (me as ForchheimerCompletionModel).CoefficientF = (Double)value; };
            base.SetAttributeValue(dict);
      }

      [ExcludeFromCodeCoverage]
      public class ForchheimerCompletionModelCreateArgs : ICreateArgs
      {
         private String m_Name;

         public String name
         {
            get
            {
               return m_Name;
            }
            set
            {
               m_Name = value;
            }
         }
      }
      public override Boolean Equals(Object o) { ForchheimerCompletionModel x = o as ForchheimerCompletionModel; if (o != null && x == null) { return false; } return this == x; }
      public override Int32 GetHashCode() { return this.DurableId.GetHashCode(); }
      public static Boolean operator !=(ForchheimerCompletionModel forchheimerCompletionModel1, ForchheimerCompletionModel forchheimerCompletionModel2) { return !(forchheimerCompletionModel1 == forchheimerCompletionModel2); }
      public static Boolean operator ==(ForchheimerCompletionModel forchheimerCompletionModel1, ForchheimerCompletionModel forchheimerCompletionModel2) { return OperatorEqualEqualHelper(forchheimerCompletionModel1, forchheimerCompletionModel2); }
      #endregion
   }
}
