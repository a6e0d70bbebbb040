/*
 * Dependencies handed to a model actor: a mutable list of feeds.
 */
using System.Collections.Generic;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface IModelActorDependencies
    {
        IList<IFeed> Feeds { get; }
    }
}
