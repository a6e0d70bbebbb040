/*
 * Describes a measurement unit with an English name, a metric name and a numeric factor, and
 * chooses which name to show from the workspace's unit system.
 */
using System.Runtime.Serialization;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    [WorkspaceItem(WorkspaceItemType.Unit)]
    [DataContract]
    public sealed class Unit : NamedWorkspaceItem
    {
        internal Unit()
        {
        }

        internal Unit(WorkspaceItemId id, string name, uint internalIndex, string englishName, string metricName, double factor)
                : base(id, name, internalIndex)
        {
            EnglishName = englishName;
            MetricName = metricName;
            Factor = factor;
        }

        [DataMember(Order = 0)]
        public string EnglishName { get; internal set; }

        [DataMember(Order = 1)]
        public string MetricName { get; internal set; }

        [DataMember(Order = 2)]
        public double Factor { get; internal set; }

        public string DisplayName
        {
            // Only the metric unit system selects MetricName, and any other UnitSystem value falls
            // back to EnglishName.
            get { return Workspace.UnitSystem == UnitSystem.Metric ? MetricName : EnglishName; }
        }
    }
}
