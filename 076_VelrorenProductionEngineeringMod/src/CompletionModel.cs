using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Permissions;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public abstract partial class CompletionModel : ModelItem, INuTransactionQueryable, IParameterKeyFromSubCode, IPropertyNameFromSubCode, ICompletionModel
    {
        #region properties and variables

        private Model m_model;
        private bool m_selfInitiatedRecalculation = false;

        /// <summary>
        /// Checks whether the given value is defined, i.e. it is not NaN.
        /// </summary>
        /// <param name="d">The double to test if it is defined.</param>
        /// <returns>true if the value is not NaN, or false otherwise.</returns>
        protected bool this[double d]
        {
            get
            {
                return !double.IsNaN(d);
            }
        }

        public virtual bool UseSkinCalculation { get { return false; } }

        /// <summary>
        /// access to the Model attribute is a pattern used by Timings elements
        /// </summary>
        public Model Model
        {
            get
            {
                if (this.m_model == null)
                {
                    this.m_model = Model.GetCurrentModel();
                }

                return this.m_model;
            }
        }

        /// <summary>
        /// Check whether test points can be deleted
        /// </summary>
        public virtual bool CanDeleteTestPoints { get { return true; } }
        #endregion

        #region wellbore

        /// <summary>
        /// Attribute determining the wellbore diameter
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        public double WellboreDiameter
        {
            get
            {
                var downholeLocation = this.FluidLink.Location as DownholeLocation;

                if (downholeLocation != null)
                {
                    var tubingSection = this.FluidLink.WellString.GetOuterCasingAtDepth(downholeLocation.TopMeasuredDepth, true);

                    if(tubingSection != null)
                    {
                        return tubingSection.BoreholeDiameter;
                    }

                }

                return double.NaN;
            }
            set
            {
                var downholeLocation = this.FluidLink.Location as DownholeLocation;

                if (downholeLocation != null)
                {
                    var tubingSection = this.FluidLink.WellString.GetOuterCasingAtDepth(downholeLocation.TopMeasuredDepth, true);

                    if (tubingSection != null)
                    {
                        var transaction = HostingUtil.CheckTransaction();
                        transaction.Lock(tubingSection);
                        tubingSection.BoreholeDiameter = value;
                    }
                }
            }
        }

        public DownholeLocation DownholeLocation
        {
            get
            {
                DownholeLocation returnlocation = this.FluidLink.Location as DownholeLocation;

                return returnlocation;
            }
        }
        
        /// <summary>
        /// Getter of the WellboreDiameter.
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        public double WellRw 
        { 
            get
            {
                // WellboreDiameter is allowed to return double.NaN, WellRw is not.
                if (!DataHelper.IsNaN(WellboreDiameter))
                {
                    return WellboreDiameter / 2;
                }
                else
                {
                    return double.NaN;
                }
            }
            set
            {
                WellboreDiameter = value * 2;
            }
        }
        #endregion

        protected double ConvertValue(string measurement, double value)
        {
            if (double.IsNaN(value))
            {
                return -1e31;
            }

            return ModelUnitConverterFactory.ToEngineConverter(measurement)(value);
        }

        /// <summary>
        /// Default value for completion, must be overwritten by child classes
        /// </summary>
        public virtual bool IsGasCompletion { get { return false; } }

        public virtual string GetMainCode()
        {
            return string.Empty;
        }

        /// <summary>
        /// Property letting the parent know it's valid to use this CompletionModel instance for IPR generation (i.e. if test
        /// points are needed to calculate the IPR they should be not-null). Must be overridden in the derived classes if TestPoints
        /// are used for IPR generation.
        /// </summary>
        public virtual bool CanUseTestDataForIPRCalculation { get { return false; } }

        private bool Recalculating
        {
            get { return m_selfInitiatedRecalculation; }
            set { m_selfInitiatedRecalculation = value; }
        }

        #region performance

        #region Calculations

        public bool CanCommit(INuTransaction transaction)
        {
            var perforation = this.FluidLink as Perforation;
            if (this.FluidLink == null || perforation == null)
            {
                return true;
            }

            if (this.FluidLink.Recalculating)
            {
                // Ignore the below condition when switching multiple completion at same time
                return true;
            }

            if (this.FluidLink.CompModel != this)
            {
                // It should enter here when compModel was changed on FluidLink level and transaction is committed
                // When .CompModel setter in FluidLink is called it triggers all be attribute refreshes for its existing CompModel.
                // Once FluidLink is committed the transaction goes on and if it was affecting these FluidLink removed CompModel it 
                // tries to recalculate this CompModel which leads to crash as CheckTransaction does not find this IPR on inheritance chain
                return true;
            }

            bool canUseTestDataForIPR = this.CanUseTestDataForIPRCalculation
                ? this.FluidLink.UseTestData
                : perforation.FluidEntryType == FluidEntryType.SinglePoint;
            if (canUseTestDataForIPR && perforation.IsActive)
            {
                // Trigger CompModel recalculation in case of FluidLink, Location or PerfParameters change
                // ! IPR calculation will be triggered by second call of this method since FluidLink.CompModel gets updated onnly once transaction is committed
                ReCalculateWhenNotRecalculating();
            }

            return true;
        }

        private void ReCalculateWhenNotRecalculating()
        {
            // It should not allow further call when this IPR is already getting recalculated
            if (Recalculating)
            {
                return;
            }

            Recalculating = true;
            using (new DisposableToken(() => Recalculating = false))
            {
                // Make future call to be able to ignore this call for nested ordering
                Calculate();
            }
        }

        protected static bool FitStraightLine(Tuple<double, double>[] points, out double slope, out double yintercept)
        {
            yintercept = 0;
            slope = 0;

            if(points != null && points.Length > 1)
            {
                var sumXs = points.Select(item => item.Item1).Sum();
                var sumYs = points.Select(item => item.Item2).Sum();

                var sumXPowTwo = 0.0;

                // Compute the slope of Log10(qg) vs Log10(dP)
                // qg = formationPressure ^ 2 - bhfp ^ 2
                foreach (var point in points)
                {
                    var xi = point.Item1 - sumXs / points.Length;
                    sumXPowTwo += Math.Pow(xi, 2);
                    slope += xi * (point.Item2);
                }

                if (sumXPowTwo != 0)
                {
                    slope /= sumXPowTwo;
                    yintercept = (sumYs - sumXs * slope) / points.Length;
                    return true;
                }
            }

            return false;
        }
        
        protected static void FitIntercept (Tuple<double, double>[] points, double slope, out double yintercept)
        {
            yintercept = 0; 

            if (double.IsNaN(slope))
            {
                return;
            }

            var sumXs = points.Select(item => item.Item1).Sum();
            var sumYs = points.Select(item => item.Item2).Sum();
            yintercept = (sumYs - slope * sumXs) / points.Length;
        }

        public IEnumerable<CompletionTestPoint> ValidTestPoints
        {
            get
            {
                var pressure = this.GetFormationPressure();
                return this.FluidLink.TestData.Where(x => x.IsDefined(this.IsGasCompletion, this.FluidLink, pressure, true));
            }
        }

        public void ReCalculate()
        {
            if (this.FluidLink.Recalculating || Recalculating)
            {
                return;
            }

            // Ignore call if this IPR is already getting recalculated
            Recalculating = true;
            using (new DisposableToken(() => Recalculating = false))
            {
                using (var transaction = NuDataManager.NewTransaction())
                {
                    transaction.Lock(this.FluidLink);
                    transaction.Lock(this);
                    Calculate();

                    transaction.Commit();
                }
            }
        }

        protected virtual void Calculate() { }
        protected virtual string Title { get { return string.Empty; } }

        public double GetFormationPressure()
        {
            if (this.FluidLink == null)
            {
                return double.NaN;
            }

            var associatedZone = this.FluidLink.GetAssociatedZone();
            return associatedZone != null ? associatedZone.Pressure : this.FluidLink.ReservoirPressure;
        }

        protected Tuple<double, double>[] TransformTestDataToXYPoints(IEnumerable<CompletionTestPoint> testData, double formationPressure)
        {
            int counter = 0;
            return testData.Select(testPoint => TransformTestPointToXYPoint(testPoint, formationPressure, counter++)).Where(points => points != null).ToArray();
        }

        protected virtual Tuple<double, double> TransformTestPointToXYPoint(CompletionTestPoint testPoint, double formationPressure, int counter)
        {
            var qg = this.IsGasCompletion ? testPoint.GasFlowRate : testPoint.LiquidFlowRate;

            var bhfp = testPoint.BottomHoleFlowingPressure;
            var effectivePressure = testPoint.GetEffectiveReservoirPressure(this.FluidLink, formationPressure);

            var dP = Math.Log10(Math.Pow(effectivePressure, 2) - Math.Pow(bhfp, 2));

            bool invalid = bhfp >= effectivePressure;

            if (invalid && DataHelper.IsNaNOrAlmostZero(qg))
            {
                return null;
            }
            else
            {
                return new Tuple<double, double>(Math.Log10(qg), dP);
            }
        }

        #endregion
        #endregion

        #region generated members

        internal CompletionModel(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        internal CompletionModel(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        private IImplCompletionModel TypedImpl
        {
            get { return (IImplCompletionModel)this.Implementation; }
        }

        public static Type InterfaceType
        {
            get { return typeof(IImplCompletionModel); }
        }

        [Description("")]
        public FluidLink FluidLink
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<FluidLink>((IDomainObjectImpl)TypedImpl.FluidLink);
            }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                TypedImpl.FluidLink = (IImplFluidLink)this.FacadeAccessor.Host.Admin.ToImpl((IDomainObject)value);
            }
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(StringResolver.mf5ztghr("", 60588), me => (me as CompletionModel).FluidLink);
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[StringResolver.mf5ztghr("", 60588)] = (me, value) => { (me as CompletionModel).FluidLink = (FluidLink)value; };
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            var other = o as CompletionModel;
            if (o != null && (object)other == null)
            {
                return false;
            }

            return this == other;
        }

        public override int GetHashCode()
        {
            return ((OdtDomainObjectBase)this).DurableId.GetHashCode();
        }

        public static bool operator !=(CompletionModel completionModel1, CompletionModel completionModel2)
        {
            return !(completionModel1 == completionModel2);
        }

        public static bool operator ==(CompletionModel completionModel1, CompletionModel completionModel2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<CompletionModel>(completionModel1, completionModel2);
        }

        #endregion
    }
}
