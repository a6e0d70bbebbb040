/*
 * Fits a liquid inflow relation of the form qo = Qmax[1 - (pws/pr)^2]^n to well test points and
 * exposes the fitted absolute open flow potential and n exponent as properties. Calculate clears
 * both outputs and keeps only the test points that report themselves defined at the formation
 * pressure. With two or more such points it fits a straight line through transformed points,
 * limits the slope to the range 1 to 2, and derives both outputs from slope and intercept. The
 * property values are stored on the implementation object reached through Implementation. The
 * getter and setter dictionaries and the sensitivity subcodes then expose those values by name.
 */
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
    public class FetkovitchEquationModel : CompletionModel, IFetkovitchEquationModel
    {
       public override bool IsGasCompletion => false;

       public override String GetMainCode() => "Results.CompletionModel.AofpNexp";

      public override bool CanUseTestDataForIPRCalculation
      {
         get
         {
            return true;
         }
      }
      protected override void Calculate()
      {
         // IsGasCompletion is fixed to false in this class, so this guard does not return here.
         if (IsGasCompletion) return;

         // reset output
         AbsoluteOpenFlowPotential = Double.NaN;
         // Both outputs start as NaN, so they stay NaN when no test point qualifies or when the
         // fit branch does not assign them.
         NExponent = Double.NaN;

         var pressure = GetFormationPressure();
         // The filter runs on the liquid path because IsGasCompletion is false. An empty result
         // skips both branches below.
         var list = FluidLink.TestData.Where(x => x.IsDefined(IsGasCompletion, FluidLink, pressure,true)).ToList();

         if (list.Count == 1)
         {
            OnlyOnePoint(pressure, list[0]);
         }
         else if (list.Count > 1)
         {
            //  Fetkovitch:  qo = Q(max)[1 - (pws / pr)^2]^n

            // The equation can also be expressed in logarithmic form as:  log qo = log Q(max) + nlog[1 - (pws / pr)^2]

            // log qo = log Q(max) + nx
            //    y   =     A      + nx
            var xyPoints = TransformTestDataToXYPoints(list, pressure);

            double n, A;
            // The fitted slope n is later inverted into NExponent, so the clamping below limits
            // NExponent to between 0.5 and 1.
            if (CompletionModel.FitStraightLine(xyPoints, out n, out A))
            {
               // If the slope is less than 1.0, the range is limited 
               // to a value of 1.0, and the intercept is recalculated using this slope.
               if (n < 1.0)
               {
                  n = 1.0;
                  // The intercept is refitted with the slope held fixed, so that A agrees with the
                  // clamped n and not with the free fit.
                  CompletionModel.FitIntercept(xyPoints, n, out A);
               }
               // If the slope is larger than 2.0, the range is limited 
               // to a value of 2.0, and the intercept is recalculated using this slope.
               else if (n > 2.0)
               {
                  n = 2.0;
                  CompletionModel.FitIntercept(xyPoints, n, out A);
               }
            }

            // calculate qoMax, nExponent
            if (n != 0)
            {
               var pressureIsGreaterThanZero = pressure;

               //A = 2*log(qo) + n log(pr)
               var qomax = (2 * Math.Log10(pressureIsGreaterThanZero) - A) / n;

               // The intercept is turned into a rate. For example, with pressure 1000, A = 2 and n
               // = 2: (2·3 − 2)/2 = 2, so AOFP = 10^2 = 100 and NExponent = 1/2 = 0.5.
               AbsoluteOpenFlowPotential = Math.Pow(10, qomax);
               NExponent = 1 / n;
            }
         }
      }

      public override System.ValueTuple<String, bool> GetPropertyKeyFromSubCode(String subCode)
      {
         switch (subCode)
         {
            case "aofp":
               // The subcodes "aofp" and "exp" match the codes in the Sensitivity attributes on
               // the two output properties. An unknown subcode gets an empty key with false.
               return new ValueTuple<string, bool>(nameof(AbsoluteOpenFlowPotential), false);
            case "exp":
               return new ValueTuple<string, bool>(nameof(NExponent), false);
            default:
               return new ValueTuple<string, bool>(String.Empty, false);
         }
      }
      public override String GetPropertyName(String subCode)
      {
         switch (subCode)
         {
            case "aofp":
               return "AbsoluteOpenFlowPotential";
            case "exp":
               return "NExponent";
            default:
               // For a string, default is null, so an unknown subcode yields null here and not an
               // empty string.
               return default;
         }
      }

      #region Method OnlyOnePoint

      /// <summary>
      /// When only one test data point is defined, the missing one of
      /// AOF Potential and n exponent is calculated from it.
      /// 
      /// When AOFP is empty,
      /// AOFP = Liquid flowrate / {1 - [Pwf/Pres]^2}^n
      /// 
      /// When Nexponent is empty and Liquid flowrate is less than AOFP
      /// Nexponent = LOG10(Liquid flowrate/AOFP)/LOG(1-[Pwf/Pres]^2)
      /// </summary>
      private void OnlyOnePoint(Double formationPressure, CompletionTestPoint completionTestPoint)
      {
         // Nothing can be derived when both values are unknown, and nothing is done when both are
         // already known.
         if (Double.IsNaN(this.AbsoluteOpenFlowPotential) && Double.IsNaN(this.NExponent))
            return;

         var q = completionTestPoint.LiquidFlowRate;
         var pwf = completionTestPoint.BottomHoleFlowingPressure;
         var pres = completionTestPoint.GetEffectiveReservoirPressure(FluidLink, formationPressure);

         if (Double.IsNaN(this.AbsoluteOpenFlowPotential))
         {
            // For example, with q = 75, pwf = 500, pres = 1000 and NExponent = 1, the base is 1 −
            // 0.25 = 0.75 and AOFP = 75 / 0.75 = 100.
            this.AbsoluteOpenFlowPotential = q / Math.Pow(1.0 - Math.Pow(pwf / pres, 2.0), this.NExponent);
         }
         else if (Double.IsNaN(this.NExponent) && q < this.AbsoluteOpenFlowPotential)
         {
            // This runs only when the rate is below the known AOFP, so the ratio q/AOFP is less
            // than one and its logarithm is negative.
            this.NExponent = Math.Log10(q / this.AbsoluteOpenFlowPotential) / Math.Log(1.0 - Math.Pow(pwf / pres, 2.0));
         }
      }

      #endregion

      #region ForImpl members

      internal FetkovitchEquationModel(Infrastructure.Hosting.IFacadeAccessor accessor, Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }
      /// <summary>
      /// This constructor passes a null facade accessor to the base.
      /// </summary>
      internal FetkovitchEquationModel(Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }
      /// <summary>
      /// The cast is evaluated on every access, so Implementation must implement
      /// IImplFetkovitchEquationModel.
      /// </summary>
      IImplFetkovitchEquationModel _myimpl => (IImplFetkovitchEquationModel )Implementation;
      public static Type InterfaceType => typeof(IImplFetkovitchEquationModel);

        #endregion

        #region ForEdmPropertyBased members

        [Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_Flowrate")]
        [Description("Absolute Open Flow Potential")]
        [Sensitivity("aofp", "FETCOVICH"), SensitivityResourceKey("SV_Absolute_Open_Flow_Potential")]
        public double AbsoluteOpenFlowPotential
        {
            get
            {
                return _myimpl.AbsoluteOpenFlowPotential;
            }
            set
            {
                // WriteAccess is called before the value reaches the implementation, so a check
                // there happens before any change.
                Util.WriteAccess(this);
                _myimpl.AbsoluteOpenFlowPotential = value;
            }
        }

        [Description("n exponent")]
        [Sensitivity("exp", "FETCOVICH"), SensitivityResourceKey("SV_n_exponent")]
        public double NExponent
        {
            get
            {
                return _myimpl.NExponent;
            }
            set
            {
                Util.WriteAccess(this);
                _myimpl.NExponent = value;
            }
        }

        #endregion

        #region ForFacade members

        /// <summary>
        /// The null object is requested from the host with a null argument on every access.
        /// </summary>
        public virtual FetkovitchEquationModel NullObject => FacadeAccessor.Host.Admin.ToFacade<FetkovitchEquationModel>(null);
      protected override void GetAttributeValue(IDictionary<String, OdtDictionaryBase.Getter> dict)
      {
         // These Add calls throw if the keys already exist. This class's entries are added before
         // base.GetAttributeValue runs.
         dict.Add("AbsoluteOpenFlowPotential", delegate (Object me) { return (me as FetkovitchEquationModel).AbsoluteOpenFlowPotential; });
         dict.Add("NExponent", delegate (Object me) { return (me as FetkovitchEquationModel).NExponent; });
         // DurableId is added only when it is absent, which avoids a duplicate-key failure from
         // Add.
         if (!dict.ContainsKey("DurableId")) { dict.Add("DurableId", delegate (Object me) { return (me as FetkovitchEquationModel).DurableId; }); }
         base.GetAttributeValue(dict);
      }
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        protected override void SetAttributeValue(IDictionary<String, OdtDictionaryBase.Setter> dict)
        {
            // The indexer overwrites any existing setter. The cast to Double unboxes the value, so
            // it only accepts a boxed double.
            dict["AbsoluteOpenFlowPotential"] = delegate (Object me, Object value) { (me as FetkovitchEquationModel).AbsoluteOpenFlowPotential = (Double)value; };
            dict["NExponent"] = delegate (Object me, Object value) { (me as FetkovitchEquationModel).NExponent = (Double)value; };
            base.SetAttributeValue(dict);
      }

      [ExcludeFromCodeCoverage]
      public class FetkovitchEquationModelCreateArgs : ICreateArgs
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
      /// <summary>
      /// A non-null argument of another type returns false. Anything else, including null, is
      /// decided by the == operator.
      /// </summary>
      public override Boolean Equals(Object o) { FetkovitchEquationModel x = o as FetkovitchEquationModel; if (o != null && x == null) { return false; } return this == x; }
      /// <summary>
      /// The hash uses only DurableId, so instances that compare equal are expected to share that
      /// id.
      /// </summary>
      public override Int32 GetHashCode() { return this.DurableId.GetHashCode(); }
      public static Boolean operator !=(FetkovitchEquationModel fetkovitchEquationModel1, FetkovitchEquationModel fetkovitchEquationModel2) { return !(fetkovitchEquationModel1 == fetkovitchEquationModel2); }
      /// <summary>
      /// The comparison is delegated to OperatorEqualEqualHelper, and != is defined as its
      /// negation.
      /// </summary>
      public static Boolean operator ==(FetkovitchEquationModel fetkovitchEquationModel1, FetkovitchEquationModel fetkovitchEquationModel2) { return OperatorEqualEqualHelper(fetkovitchEquationModel1, fetkovitchEquationModel2); }
      #endregion
   }
}
