/*
 * Supplies a search range for effective well length, keeping the x-factor lower bound and capping
 * the upper bound by the attached completion model.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    using System;

    public class MinMaxValueForEffectiveWellLength : MinMaxValueFromXProvider, ICompletionModelDependant
    {
        private CompletionModel completionModel;

        public MinMaxValueForEffectiveWellLength(double x)
            : base(x)
        {
        }

        public CompletionModel CompletionModel
        {
            get { return this.completionModel; }
            set { this.completionModel = value; }
        }

        public override double MaxValue(double initialValue)
        {
            double length = double.NaN;
            // Only a distributed completion model is read; its calculated effective horizontal
            // length caps the maximum, e.g. base max 1200 with length 1000 gives 1000.
            if (this.CompletionModel != null && this.CompletionModel is DistributedCompletionModel dcm)
            {
                length = dcm.CalculatedEffectiveHorizontalWellLength();
            }

            return Math.Min(length, base.MaxValue(initialValue));
        }
    }
}
