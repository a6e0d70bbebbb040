/*
 * Start arguments for ModelActor: the list of feeds, which the actor then adds to and removes
 * from.
 */
using System.Collections.Generic;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    class ModelActorDependencies : IModelActorDependencies
    {
        public IList<IFeed> Feeds { get; private set; }

        /// <summary>
        /// Starts with an empty, mutable list of feeds.
        /// </summary>
        public ModelActorDependencies() : this(new List<IFeed>())
        {
        }

        public ModelActorDependencies(IList<IFeed> feeds)
        {
            this.Feeds = feeds;
        }
    }
}
