using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public sealed class VisualsManager : IVisualsManager, IDisposable
   {
      public VisualsManager() :
         this(ActiveSystem.Create(Status.DoNothing()))
      {
      }

      ~VisualsManager()
      {
         Dispose(false);
      }

      #region IVisualsManager Members

      /// <summary>
      /// Both installs run concurrently; the task faults if either fails.
      /// </summary>
      public async Task Install(IModel model)
      {
         /* Tell each of the active objects individually to install itself. */
         await Task.WhenAll(_selectionActor.Install(model), _cutActor.Install(model));
      }

      public async Task SetSelection(IEnumerable<Id> replacementSelection)
      {
         // Enumerates the caller's sequence once, so both uses share one snapshot.
         ImmutableList<Id> replacementList = replacementSelection.ToImmutableList();
         // Recorded before the actor call is awaited, so ActiveContext shows the new selection
         // even while that call is pending or if it fails.
         ActiveContext = replacementList;
         await _selectionActor.SetSelection(replacementList);
      }

      public async Task SetCutItems(IEnumerable<Id> cutItems)
      {
         await _cutActor.SetCutItems(cutItems.ToImmutableList());
      }

      public IEnumerable<Id> ActiveContext
      {
         get;
         private set;
      }

      #endregion

      #region IDisposable Members

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      private void Dispose(bool isDisposing)
      {
         // Only an explicit Dispose stops the worker threads; the finalizer path just marks the
         // object disposed. Later calls do nothing.
         if (!_isDisposed && isDisposing)
         {
            /* For the active system to shut down the threads that run our active objects. */
            _activeSystem.StopSystem();
            _activeSystem = null;
            _selectionActor = null;
            _cutActor = null;
         }

         _isDisposed = true;
      }

      #endregion

      #region Methods

      internal VisualsManager(IActiveSystem activeSystem)
      {
         _activeSystem = activeSystem;

         /* Construct our active objects to populate our fields and make our features accessible. */
         _selectionActor = _activeSystem.CreateActiveObjectAsync<ISelectionActor, SelectionActor>(@"selection-manager").Result;
         // Blocks until each actor exists; a creation failure surfaces from the constructor
         // wrapped in an AggregateException.
         _cutActor = _activeSystem.CreateActiveObjectAsync<ICutActor, CutActor>(@"cut-manager").Result;
      }

      #endregion

      #region Data

      /* The object encapsulating the threading system that allows us to dispatch calls to other threads. */
      private IActiveSystem _activeSystem;

      /* The objects implementing the various aspects of our feature implementation. */
      private ISelectionActor _selectionActor;
      private ICutActor _cutActor;

      private bool _isDisposed;

      #endregion
   }
}
