/*
 * Collects info, warning and error messages during a production-data update, hands out increasing
 * counter numbers, and remembers which items have already been processed. DisplayMessages writes
 * every collected message to the context logger, infos first, then warnings, then errors. When the
 * calling thread has a dispatcher this runs later at application-idle priority, otherwise at once.
 * The lists are never cleared, so a second call repeats earlier messages.
 */
#region

using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData
{
    public class ProductionDataCoordinator
    {
        private readonly Model _model;
        private int _counter;

        private readonly List<string> _infosToDisplay = new List<string>();
        private readonly List<string> _warningsToDisplay = new List<string>();
        private readonly List<string> _errorsToDisplay = new List<string>();
        /// <summary>
        /// Keyed by type and id together, so equal ids of different types count as different items.
        /// </summary>
        private readonly HashSet<Tuple<Type, int>> _processedItems = new HashSet<Tuple<Type, int>>();

        public ProductionDataCoordinator()
        {
            _counter = 0;
            _model = StandardDomain.Model.GetCurrentModel();
        }

        /// <summary>
        /// Pre-increment, so the first read returns 1, the next 2, and so on.
        /// </summary>
        public int Counter => ++_counter;

        public Model Model => _model;

        public void AddContextInfoMessage(string message)
        {
            _infosToDisplay.Add(message);
        }

        public void AddContextWarningMessage(string message)
        {
            _warningsToDisplay.Add(message);
        }

        public void AddContextErrorMessage(string message)
        {
            _errorsToDisplay.Add(message);
        }

        public void DisplayMessages()
        {
            BeginInvoke(DisplayMessagesDelayed, DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// The first call for a given type and id records it and returns true; every later call for
        /// that pair returns false.
        /// </summary>
        public bool CanProcessItem(Type type, int id)
        {
            var tpl = new Tuple<Type, int>(type, id);
            if (_processedItems.Contains(tpl))
            {
                return false;
            }

            _processedItems.Add(tpl);
            return true;
        }

        private void DisplayMessagesDelayed()
        {
            foreach (var s in _infosToDisplay)
            {
                Infrastructure.ContextCoreLogger.Info(s, BasePropertyGenerator.MessageContext);
            }

            foreach (var s in _warningsToDisplay)
            {
                Infrastructure.ContextCoreLogger.Warn(s, BasePropertyGenerator.MessageContext);
            }

            foreach (var s in _errorsToDisplay)
            {
                Infrastructure.ContextCoreLogger.Error(s, BasePropertyGenerator.MessageContext);
            }
        }

        /// <summary>
        /// Dispatcher.FromThread returns null when the current thread has no dispatcher, which
        /// sends BeginInvoke down its direct-call path.
        /// </summary>
        private Dispatcher CurrentDispatcher => Dispatcher.FromThread(Thread.CurrentThread);

        private void BeginInvoke(Action method, DispatcherPriority priority)
        {
            if (CurrentDispatcher != null)
            {
                CurrentDispatcher.BeginInvoke(method, priority);
            }
            else
            {
                method();
            }
        }
    }
}
