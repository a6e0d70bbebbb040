/*
 * Exposes per-hole perforation analysis results as named double arrays read from a set of tabular
 * columns, and publishes the string keys under which those columns are stored. The generator in
 * the next file stores columns under these keys. This class reads them back through its
 * properties, each of which calls the shared base lookup with no explicit argument.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class PerforationAnalysisHoleResult : ResultTabularDetail
    {
        /// <summary>
        /// Each key comes from passing a lambda that selects a property, not from a string literal.
        /// Each key must select the property with the same meaning, since the generator stores a
        /// column under it.
        /// </summary>
        public static readonly string CasingEntranceHoleDiameterKey = GetPropertyName<PerforationAnalysisHoleResult>(hole => 
            hole.CasingEntranceHoleDiameter);

        /// <summary>
        /// The field is named AreOpenToFlowKey, while its lambda selects AreaOpenToFlow. The
        /// generator uses this field for the AreaOpenToFlow column.
        /// </summary>
        public static readonly string AreOpenToFlowKey = GetPropertyName<PerforationAnalysisHoleResult>(hole => 
            hole.AreaOpenToFlow);

        public static readonly string ChargeClearanceKey = GetPropertyName<PerforationAnalysisHoleResult>(hole => 
            hole.ChargeClearance);

        public static readonly string FormationDiameterKey = GetPropertyName<PerforationAnalysisHoleResult>(hole => 
            hole.FormationDiameter);

        public static readonly string FormationPenetrationKey = GetPropertyName<PerforationAnalysisHoleResult>(hole => 
            hole.FormationPenetration);

        public static readonly string FormationTunnelAreaKey = GetPropertyName<PerforationAnalysisHoleResult>(hole => 
            hole.FormationTunnelArea);

        public static readonly string FormationTunnelVolumeKey = GetPropertyName<PerforationAnalysisHoleResult>(hole => 
            hole.FormationTunnelVolume);

        public static readonly string GunAnglesKey = GetPropertyName<PerforationAnalysisHoleResult>(hole => 
            hole.GunAngles);

        /// <summary>
        /// The column under this key holds percentages, because the generator multiplies the raw
        /// values by 100 before storing them.
        /// </summary>
        public static readonly string RemainingCasingStrengthKey = GetPropertyName<PerforationAnalysisHoleResult>(hole => 
            hole.RemainingCasingStrength);

        public static readonly string TotalJetLengthKey = GetPropertyName<PerforationAnalysisHoleResult>(hole => 
            hole.TotalJetLength);

        public static readonly string TotalPenetrationKey = GetPropertyName<PerforationAnalysisHoleResult>(hole => 
            hole.TotalPenetration);

        /// <summary>
        /// The columns passed here are the arrays a generator produced. The properties read from
        /// these columns and hold no state of their own.
        /// </summary>
        public PerforationAnalysisHoleResult(IEnumerable<ArrayDimension> columnCollection) : base(columnCollection)
        {
        }

        /// <summary>
        /// Each property calls the base lookup again on every read, and nothing is cached in this
        /// class.
        /// </summary>
        public double[] AreaOpenToFlow => GetDoublePropertyValue();

        public double[] CasingEntranceHoleDiameter => GetDoublePropertyValue();

        public double[] CasingNames => GetDoublePropertyValue();

        public double[] ChargeClearance => GetDoublePropertyValue();

        public double[] Coefficients => GetDoublePropertyValue();
        public double[] FormationDiameter => GetDoublePropertyValue();

        public double[] FormationPenetration => GetDoublePropertyValue();

        public double[] FormationTunnelArea => GetDoublePropertyValue();

        public double[] FormationTunnelVolume => GetDoublePropertyValue();

        public double[] GunAngles => GetDoublePropertyValue();

        /// <summary>
        /// Values read here are already scaled by 100, so a raw simulation value of 0.85 reads back
        /// as 85.
        /// </summary>
        public double[] RemainingCasingStrength => GetDoublePropertyValue();

        public double[] TotalJetLength => GetDoublePropertyValue();

        public double[] TotalPenetration => GetDoublePropertyValue();
    }
}
