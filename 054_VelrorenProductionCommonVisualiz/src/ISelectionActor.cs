using System.Collections.Immutable;
using System.Threading.Tasks;

using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   /// <summary>
   /// Internal active object whose operations both return a Task: installing a model, and setting
   /// the selection from an immutable list of Ids.
   /// </summary>
   internal interface ISelectionActor : IActiveObject
   {
      Task Install(IModel model);

      Task SetSelection(IImmutableList<Id> selectedItems);
   }
}
