using System.Collections.Immutable;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    // Private interface to be used only in this library
    // ReSharper disable once InconsistentNaming
    internal interface ICutActor : IActiveObject
    {
        Task Install(IModel model);

        Task SetCutItems(IImmutableList<Id> cutItems);
    }
}
