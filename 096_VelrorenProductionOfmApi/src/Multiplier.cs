/*
 * Holds a unit multiplier: a numeric factor plus field, metric and scientific names. Constructor
 * arguments set all of them. DisplayName chooses among the three names by the owning workspace's
 * multiplier mode, reading the mode on each access, so a mode change shows up at once.
 */
namespace Velroren.Production.Ofm.Api
{
    using System.Runtime.Serialization;
    using Velroren.Production.Ofm.Api.Internals;

    /// <summary>
    /// <para>This class represents a multiplier.</para>
    /// </summary>
    [WorkspaceItem(WorkspaceItemType.Multiplier)]
    [DataContract]
    public sealed class Multiplier : NamedWorkspaceItem
    {
        #region Internal constructors

        internal Multiplier()
        {
        }

        internal Multiplier(WorkspaceItemId id, string name, uint internalIndex, 
            string fieldName, string metricName, string scientificName, double factor) :
            base(id, name, internalIndex)
        {
            FieldName = fieldName;
            MetricName = metricName;
            ScientificName = scientificName;
            Factor = factor;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the field (imperial) name.
        /// </summary>
        [DataMember(Order = 0)]
        public string FieldName { get; internal set; }

        /// <summary>
        /// Gets the metric name.
        /// </summary>
        [DataMember(Order = 1)]
        public string MetricName { get; internal set; }

        /// <summary>
        /// Gets the scientific name.
        /// </summary>
        [DataMember(Order = 2)]
        public string ScientificName { get; internal set; }

        /// <summary>
        /// Gets the factor.
        /// </summary>
        [DataMember(Order = 3)]
        public double Factor { get; internal set; }

        /// <summary>
        /// Gets the multiplier display name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // A multiplier with no workspace has no mode to consult, so the scientific name is
                // used.
                if (Workspace == null)
                {
                    return ScientificName;
                }
                // Field mode gives FieldName and Metric mode gives MetricName. Any other mode
                // value falls to ScientificName, as does the no-workspace case above.
                switch (Workspace.MultiplierMode)
                {
                    case MultiplierMode.Field:
                        return FieldName;
                    case MultiplierMode.Metric:
                        return MetricName;
                    default:
                        return ScientificName;
                }
            }
        }

        #endregion
    }
}
