using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Model.Impl;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Integration;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Represents a legend feature.
    /// </summary>
    public class LegendFeature : FeedRendererFeature<ILegendFeed>
    {
        /// <summary>
        /// Kept so the renderer can be built lazily when the base class asks for it.
        /// </summary>
        readonly ICanvas _canvas;

        /// <summary>
        /// Initializes a new instance of the <see cref="LegendFeature"/> class.
        /// </summary>
        /// <param name="feedHost">The host containing all feeds.</param>
        /// <param name="canvas">Displays the contents of the associated model.</param>
        public LegendFeature(IFeedHost feedHost, ICanvas canvas) : base(feedHost, new LegendFeed())
        {
            _canvas = canvas;
        }
            
        /// <summary>
        /// Constructs the <see cref="LegendRenderer"/>.
        /// </summary>
        /// <returns>The legend renderer.</returns>
        protected internal override IRenderer<ILegendFeed> CreateRenderer()
        {
            // Creates a new renderer on every call, so the base class decides how often this
            // happens.
            var renderer = new LegendRenderer(_canvas);
            return renderer;
        }
    }
}
