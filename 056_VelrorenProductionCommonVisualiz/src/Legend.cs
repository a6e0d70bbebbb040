/*
 * Legend change notifications: LegendFeed turns a model update for one id into either a
 * LegendDeleted event carrying only the id or a LegendUpdated event copying the legend's current
 * title, range, style and colours, and publishes it through the Feed base.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using System.Collections.Immutable;
    using System.Drawing;
    using Velroren.Production.Common.Visualization.Primitives;

    public class LegendDeleted : ILegendDeleted
    {
        public Id Id { get; private set; }

        public LegendDeleted(Id id)
        {
            Id = id;
        }
    }

    public class LegendFeed : Feed<ILegendFeedEvent>, ILegendFeed
    {
        public override void Update(Id id, IReadOnlyModel queryable)
        {
            IReadOnlyLegend element;
            // Ids that do not resolve as a legend in this model are skipped, so the feed can be
            // sent every modified id.
            if (!queryable.TryResolve(id, out element))
            {
                return;
            }

            // A legend flagged as deleted is reported by id alone; otherwise the full state is
            // sent.
            var evt = element.IsDeleted ? CreateDeleteEvent(element.Id) : CreateUpdatedEvent(element);
            this.PublishEvent(evt);
        }

        private static ILegendFeedEvent CreateUpdatedEvent(IReadOnlyLegend legend)
        {
            return new LegendUpdated(legend.Id, legend.Title, legend.Max, legend.Min, legend.Style, legend.Colors, legend.ColorDictionary);
        }

        private static ILegendFeedEvent CreateDeleteEvent(Id id)
        {
            return new LegendDeleted(id);
        }
    }

    public class LegendUpdated : ILegendUpdated
    {
        public Id Id { get; private set; }

        public string Title { get; private set; }

        public double Max { get; private set; }

        public double Min { get; private set; }

        public LegendStyle Style { get; private set; }

        public ImmutableArray<Color> Colors { get; private set; }
        
        public ImmutableDictionary<int, Color> ColorDictionary { get; private set; }

        public LegendUpdated(Id id, string title, double max, double min, LegendStyle style, ImmutableArray<Color> colors, ImmutableDictionary<int, Color> colorDictionary)
        {
            this.Title = title;
            this.Id = id;
            this.Max = max;
            this.Min = min;
            this.Style = style;
            this.Colors = colors;
            this.ColorDictionary = colorDictionary;
        }
}
}
