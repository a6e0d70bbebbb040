/*
 * Disposable manager that installs a model, replaces the selection and sets the cut items, each as
 * a Task, and exposes the active context as a sequence of Ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IVisualsManager : System.IDisposable
   {
      Task Install(IModel model);

      Task SetSelection(IEnumerable<Id> replacementSelection);

      Task SetCutItems(IEnumerable<Id> cutItems);

      IEnumerable<Id> ActiveContext { get; }
   }
}
